/*
 * Brings the document's images and charts lists into line with the Image elements now in the flow
 * document. Each element is sorted by its MinWidth into a chart name or an image name, and any
 * element that has lost its Source is reloaded from the images folder, with an error logged if
 * that fails. Charts no longer on the page are then dropped, the images list is rebuilt from the
 * names found, and new chart names get an RChart. The reload reads paths from the old images
 * entries, so it must run before the list is cleared.
 */
using Editors;
using Kernel.Helpers;
using Kernel.Tag;
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Take all images in the flow document and synchronize our image and chart lists with them
        /// </summary>
        public void CleanupImagesList()
        {
            // Make a list with all image names in the flow document
            List<string> foundImageName = new();
            List<string> foundChartName = new();
            List<string> foundName = new();

            foreach (Image image in FindAllImagesFromFlowDocument())
            {
                // An image counts as a chart when its MinWidth lies within 1e-5 of 0.1234567, and
                // any other image counts as an ordinary picture. Each name is kept once, so two
                // elements with the same name give one entry.
                if (Math.Abs(image.MinWidth - 0.1234567) < 1e-5)
                {
                    string imageName = image.Name;
                    if (!foundChartName.Contains(imageName))
                    {
                        foundChartName.Add(imageName);
                        foundName.Add(imageName);
                    }
                }
                else if (Math.Abs(image.MinWidth - 0.1234567) > 1e-5)
                {
                    if (!foundImageName.Contains(image.Name))
                    {
                        foundImageName.Add(image.Name);
                        foundName.Add(image.Name);
                    }
                }

                // Reload the picture of images that have lost it
                if (image.Source == null)
                {
                    for (int i = images.Count - 1; i >= 0; i--)
                    {
                        if (images[i].Name == image.Name)
                        {
                            // Only the file name of the stored entry's path is kept and joined to
                            // Paths.ImagesPath. For example, a stored path ending in logo.png is
                            // looked up as Paths.ImagesPath + logo.png, wherever it was before.
                            string fileName = System.IO.Path.GetFileName(images[i].Source.Path.ToString());
                            string ImageSourceStr = Paths.ImagesPath + fileName;
                            bool found = false;

                            // Verify that this image does exists on the drive
                            if (System.IO.File.Exists(ImageSourceStr))
                            {
                                // If building the bitmap throws, the exception is swallowed and
                                // the element stays without a source, so the log entry below is
                                // the only record.
                                try
                                {
                                    BitmapImage bitmap = new();
                                    bitmap.BeginInit();
                                    bitmap.UriSource = new Uri(ImageSourceStr);
                                    bitmap.EndInit();
                                    image.Source = bitmap;
                                }
                                catch
                                {
                                    found = true;
                                }
                            }
                            else
                            {
                                found = true;
                            }

                            // found is true when the file is missing or the load threw, and the
                            // message is filled in with the file name.
                            if (found)
                            {
                                string msg = string.Format(ConfigSuite.Internationalization.StringTable.Report_Image_Error_Engineering, fileName);
                                Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, msg);
                            }
                        }
                    }
                }
            }

            // Find images that are not anymore on the page
            for (int i = images.Count - 1; i >= 0; i--)
            {
                if (!foundName.Contains(images[i].Name))
                    images.Remove(images[i]);
            }

            // Find charts that are not anymore on the page
            for (int i = charts.Count - 1; i >= 0; i--)
            {
                // Charts are matched by name only, so a chart whose element is still on the page
                // keeps its existing RChart object.
                if (!foundChartName.Contains(charts[i].Name))
                    charts.Remove(charts[i]);
            }

            // The images list is rebuilt in the order the names were found, each entry wrapping
            // the element returned by GetImageByName.
            images.Clear();
            foreach (string imageName in foundImageName)
                images.Add(new RImage(GetImageByName(imageName)));

            // Add charts that are on the page but not yet in our list
            foreach (string chartName in foundChartName)
            {
                // Only chart names with no RChart yet get a new one, so a chart already in the
                // list is never added twice.
                bool found = false;

                foreach (var chart in charts)
                {
                    if (chart.Name == chartName)
                    {
                        found = true;
                        break;
                    }
                }

                if (found == false)
                    charts.Add(new RChart(chartName));
            }
        }
    }
}
