using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using Kernel.Helpers;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Picks an image of the project's image folder (the images counterpart of VideosBrowser). FilePath is the chosen
    /// file name; the images editor registers for UpdateImagesEvent to reload its list when images change.
    /// </summary>
    public class ImagesBrowser : Window
    {
        private static readonly string[] extFilter = { ".png", ".jpg", ".jpeg", ".bmp", ".ico", ".tif", ".gif", ".jpe", ".jfif", ".tiff" };

        private readonly ListBox lbxImages = new ListBox();

        public delegate void UpdateImagesHandler();

        public static event UpdateImagesHandler UpdateImagesEvent;

        /// <summary>
        /// The chosen image's file name, relative to Paths.ImagesPath; empty until one is accepted.
        /// </summary>
        public string FilePath { get; set; } = "";

        public ImagesBrowser(string imagePath, bool selectOnly)
        {
            Title = StringTable.ImagesBrowser_Title;
            Width = 400;
            Height = 450;
            Button ok = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => AcceptSelection();
            lbxImages.MouseDoubleClick += (s, e) => AcceptSelection();
            DockPanel.SetDock(ok, Dock.Bottom);
            DockPanel panel = new DockPanel();
            panel.Children.Add(ok);
            panel.Children.Add(lbxImages);
            Content = panel;

            foreach (string file in Directory.GetFiles(Paths.ImagesPath).Where(f => extFilter.Contains(Path.GetExtension(f).ToLowerInvariant())))
            {
                lbxImages.Items.Add(Path.GetFileName(file));
                if (Path.GetFileName(file) == imagePath)
                    lbxImages.SelectedIndex = lbxImages.Items.Count - 1;
            }
        }

        private void AcceptSelection()
        {
            if (lbxImages.SelectedItem != null)
                FilePath = lbxImages.SelectedItem.ToString();
            DialogResult = !string.IsNullOrEmpty(FilePath);
        }

        /// <summary>
        /// Registers a method as the callback method to update items (one handler at a time, as VideosBrowser).
        /// </summary>
        public static void RegisterUpdateItemsEvent(UpdateImagesHandler handler)
        {
            if (UpdateImagesEvent == null)
                UpdateImagesEvent += handler;
        }

        /// <summary>
        /// Unregisters every registration of the handler's method.
        /// </summary>
        public static void UnregisterUpdateItemsEvent(UpdateImagesHandler handler)
        {
            if (UpdateImagesEvent == null)
                return;
            foreach (Delegate d in UpdateImagesEvent.GetInvocationList())
            {
                if (d.Method == handler.Method)
                    UpdateImagesEvent -= (UpdateImagesHandler)d;
            }
        }
    }
}
