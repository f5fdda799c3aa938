/*
 * Builds WPF pack URIs for image resources and loads them as a BitmapImage or wraps that in an
 * Image control.
 */
using System;
using System.Windows.Controls;

namespace WPFHelpers
{
    /// <summary>
    /// Summary description for Res.
    /// </summary>
    public sealed class Res
    {
        private Res()
        {
        }

        public static Image LoadPackedImage(string path, string assemblyName)
        {
            return new Image { Source = LoadBmpPackedImage(path, assemblyName) };
        }

        public static System.Windows.Media.Imaging.BitmapImage LoadBmpPackedImage(string path, string assemblyName)
        {
            // A null assembly name gives an application pack URI, otherwise the assembly's
            // component form; the path follows the authority or "component" directly, so it should
            // start with a slash, as in "/img/a.png".
            return assemblyName == null
                ? new System.Windows.Media.Imaging.BitmapImage(new Uri(string.Format("pack://application:,,,{0}", path)))
                : new System.Windows.Media.Imaging.BitmapImage(new Uri(string.Format("pack://application:,,,/{0};component{1}", assemblyName, path)));
        }

        public static Uri GetBmpPackedImageUri(string path, string assemblyName)
        {
            return assemblyName == null ? new Uri(string.Format("pack://application:,,,{0}", path))
                : new Uri(string.Format("pack://application:,,,/{0};component{1}", assemblyName, path));
        }
    }
}
