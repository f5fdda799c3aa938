/*
 * Wraps calls on the gRPC `Client` for the master listener: uploading a recipe file, adding,
 * clearing or removing dynamic tags on the redundant side, and reading redundancy license info.
 * Each call is synchronous and catches every exception. Upload and license lookup report failure
 * as false or null and also set FNTqKNiqCy to null, while the tag methods discard both the result
 * and any error.
 */
using GrpcProto.Protos;
using Grpc.Core;
using System;
using System.Collections.Generic;

using static GrpcProto.Protos.MasterListener;
using Kernel.Helpers;
using Google.Protobuf;

namespace Kernel.AppClient
{
    public partial class MasterListenerClientHelper
    {
        public bool UploadRecipeFile(string projectName, string filePath, byte[] fileContent)
        {
            try
            {
                // A null array fails before any request is sent; an empty array is still uploaded.
                if (fileContent == null) return false;

                var relativePath = filePath;
                var isRelative = false;
                // A null filePath throws here and is caught, so the method returns false.
                if (filePath.StartsWith(Paths.ProjectPath))
                {
                    // Example: with ProjectPath "C:\Proj\", the path "C:\Proj\r\a.rcp" is sent as
                    // "r\a.rcp" with IsRelativePath true; other paths are sent unchanged.
                    relativePath = filePath.Replace(Paths.ProjectPath, "");
                    isRelative = true;
                }

                var result = Client.UploadRecipeFile(
                    new UploadRecipeFileRequest
                    {
                        ProjectName = projectName,
                        FilePath = relativePath,
                        IsRelativePath = isRelative,
                        FileContent = ByteString.CopyFrom(fileContent)
                    }
                    ).HasUploaded;

                return result;
            }
            catch
            {
                FNTqKNiqCy = null;
                return false;
            }
        }

        public async void DownloadRecipeFiles(List<string> paths)
        {
        }

        public void AddDynamicTag(string vectorName, Dictionary<string, object> properties)
        {
            try
            {
                // Turns the object-valued properties into the string map that the request's
                // Properties field accepts.
                var dict = ProtobufConverter.ConvertToMapField(properties);

                var result = Client.AddDynamicTagToRedundant(new AddDynamicTagToRedundantRequest()
                {
                    VectorName = vectorName,
                    Properties = { (IDictionary<string, string>)dict }
                });
            }
            catch
            {
            }
        }

        public void ClearDynamicTag(string vectorName)
        {
            try
            {
                var result = Client.ClearDynamicTagToRedundant(new ClearDynamicTagToRedundantRequest()
                {
                    VectorName = vectorName,
                });
            }
            catch
            {
            }
        }

        public void RemoveDynamicTag(string vectorName, int index)
        {
            // A null vector name returns without contacting the server.
            if (vectorName == null) return;

            try
            {
                var result = Client.RemoveDynamicTagToRedundant(new RemoveDynamicTagToRedundantRequest()
                {
                    VectorName = vectorName,
                    Index = index
                });
            }
            catch
            {
            }
        }

        public RedundancyLicenseInfo GetRedundancyLicenseInfo()
        {
            try
            {
                // The deadline is 10 seconds after the call starts; if it passes, the resulting
                // exception is caught and the method returns null.
                var result = Client.GetRedundancyLicenseInfo(new GetRedundancyLicenseInfoRequest(), null, DateTime.UtcNow.AddMilliseconds(10000));

                return new RedundancyLicenseInfo()
                {
                    NumberOfTags = result.NumberOfTags,
                    NumberOfClients = result.NumberOfClients,
                    LicenseType = result.LicenseType,
                    LicenseVersion = result.LicenseVersion
                };
            }
            catch
            {
                FNTqKNiqCy = null;
                return null;
            }
        }
    }
}
