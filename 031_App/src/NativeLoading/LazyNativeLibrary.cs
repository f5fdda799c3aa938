/*
 * Loads a native library from a file that is extracted to disk and keeps the module handle. Create
 * sets up the lazy extractor and calls Load at once, so both extraction and loading happen inside
 * Create.
 */
using global::System;
using global::System.Reflection;

namespace NativeLoading
{
    sealed class LazyNativeLibrary
    {
        readonly Lazy<global::TempFileStore.ExtractedFile> extractedFile;

        nint handle;
        LazyNativeLibrary(string libraryName, Func<byte[]> bytesProvider)
        {
            extractedFile = new Lazy<global::TempFileStore.ExtractedFile>(()
                => global::TempFileStore.ExtractedFile.Create(libraryName, bytesProvider));
        }

        public static LazyNativeLibrary Create(object libraryName, Func<byte[]> bytesProvider)
        {
            var r = new LazyNativeLibrary((string)libraryName, bytesProvider);

            r.Load();

            return r;
        }

        void Free()
        {
            global::Kernel32Interop.NativeMethods.FreeLibrary(handle);

            // Zeroing the handle marks the library as released.
            handle = IntPtr.Zero;
        }

        void Load()
        {
            handle = global::Kernel32Interop.NativeMethods.LoadLibrary(GetExtractedFile().FullPath());
            // A zero handle means LoadLibrary failed, and the message names the path that could
            // not be loaded.
            if (handle == IntPtr.Zero)
            {
                throw new InvalidOperationException(string.Format("Failed to load {0}", GetExtractedFile().FullPath()));
            }
        }

        global::TempFileStore.ExtractedFile GetExtractedFile()
        {
            return extractedFile.Value;
        }
    }
}
