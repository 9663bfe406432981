using Microsoft.AspNetCore.Http;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Processing;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Extensions
{
    /// <summary>
    /// Image helpers for uploads. Every method logs any exception and returns null or an empty
    /// string instead of throwing.
    /// </summary>
    public static class ImageOperationsExtension
    {
        /// <summary>
        ///  Resizes a picture stream
        /// </summary>
        /// <param name="pictureStream">Image bytes thrown as a stream</param>
        /// <param name="maxWidth">Maximium width</param>
        /// <param name="maxHeight">Maximum height</param>
        /// <param name="imageFormat">Image format <see cref="IImageFormat"/></param>
        /// <returns>Resized image in a byte array</returns>
        public static async Task<byte[]> ResizePicture(this Stream pictureStream, HttpContext context, int maxWidth = 128, int maxHeight = 128, IImageFormat imageFormat = null)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                try
                {
                    //Get the image format
                    var currentImageFormat = imageFormat ?? await Image.DetectFormatAsync(pictureStream);

                    //Verify if the image format is a supported image format - cancels the resize operation otherwise.
                    //If it's not a supported image format, we just copy the bytes to the memory stream and flush that data to a byte array
                    if (currentImageFormat == null)
                    {
                        // An unrecognised format is passed through unchanged, copied from the
                        // stream's current position.
                        await pictureStream.CopyToAsync(outStream);
                        return outStream.ToArray();
                    }

                    // Loads from the stream's current position, as the copy above does.
                    using (Image imageNew = Image.Load(pictureStream))
                    {
                        //Get the image information
                        double currentWidth = imageNew.Width;
                        double currentHeight = imageNew.Height;
                        double ratio = 0;

                        //Resize the image wait if the picture width is greater than the max parameter
                        if (currentWidth > maxWidth)
                        {
                            // currentWidth is a double, so this is not integer division. Example:
                            // 512x256 with a max of 128 gives ratio 0.25, so 128x64.
                            ratio = maxWidth / currentWidth;
                            imageNew.Mutate(p => p.Resize(maxWidth, (int)Math.Round(currentHeight * ratio)));
                            // Track the shrunk size so the height check below and its width use
                            // the new dimensions rather than the original ones.
                            currentHeight = currentHeight * ratio;
                            currentWidth = currentWidth * ratio;
                        }
                        // Runs on the already narrowed size. Example: 100x400 with a max of 128
                        // skips the width step, then ratio 0.32 gives 32x128. Aspect ratio is
                        // kept, and smaller images are never enlarged.
                        if (currentHeight > maxHeight)
                        {
                            ratio = maxHeight / currentHeight;
                            imageNew.Mutate(p => p.Resize((int)Math.Round(currentWidth * ratio), maxHeight));
                        }

                        //saving the image to a stream ain order to return a byte array
                        imageNew.Save(outStream, currentImageFormat);
                        return outStream.ToArray();

                    }
                }
                catch (Exception exception)
                {
                    await LogExceptionExtension.LogFlowsterException(exception, context);
                }

                // Reached only after an exception was logged.
                return null;
            }

        }


        /// <summary>
        /// Extracts the image format from a byte array
        /// </summary>
        /// <param name="imageBytes">Image bytes</param>
        /// <returns>Image format <see cref="IImageFormat"/></returns>
        public static async Task<IImageFormat> GetImageFormat(this byte[] imageBytes, HttpContext context)
        {
            try
            {
                using (MemoryStream outStream = new MemoryStream(imageBytes))
                {
                    //Get the image format
                    IImageFormat currentImageFormat = await Image.DetectFormatAsync(outStream);

                    // Null when the bytes match no known format.
                    return currentImageFormat;
                }

            }
            catch (Exception exception)
            {
                await LogExceptionExtension.LogFlowsterException(exception, context);
            }

            // Null here means detection threw. A null imageBytes also ends up here.
            return null;

        }

        /// <summary>
        /// Exports an image and creates a file from a byte array
        /// </summary>
        /// <param name="imageBytes">Image as bytes</param>
        /// <param name="directoryPath">Directory path of the new file</param>
        /// <param name="name">Name of the new file</param>
        /// <returns>The path of the new file <see cref="string"/></returns>
        public static async Task<string> ExportImageFileFromBytes(this byte[] imageBytes, string directoryPath, string name, HttpContext context)
        {
            try
            {
                //Verify if the directory path is valid and the image is not empty
                if (!Directory.Exists(directoryPath) || imageBytes == null) return string.Empty;

                // A null format falls back to the "ico" extension below.
                var imageFormat = await GetImageFormat(imageBytes, context);

                //Get the image extension
                var imageExtension = imageFormat?.FileExtensions?.FirstOrDefault() ?? "ico";

                //If the name does not contain the extension, add it
                if (!Path.HasExtension(name))
                {
                    // A name that already has any extension is kept as is, even if it differs from
                    // the detected format.
                    name += "." + imageExtension;
                }

                //Construct the path for the file
                string fullPath = Path.Combine(directoryPath, name);

                //Verify that the file stays inside the directory
                string basePath = Path.GetFullPath(directoryPath);
                // Without the trailing separator, "/img" would also prefix-match "/img2/file".
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                // Rejects names such as "../x" or rooted names, which Path.Combine returns
                // unchanged. The comparison is ordinal and case-sensitive.
                if (!Path.GetFullPath(fullPath).StartsWith(basePath, StringComparison.Ordinal)) return string.Empty;

                //Creating the file
                File.WriteAllBytes(fullPath, imageBytes);

                return fullPath;

            }
            catch (Exception exception)
            {
                await LogExceptionExtension.LogFlowsterException(exception, context);
            }

            // An empty string means failure, the same as a missing directory or a path outside it.
            return string.Empty;

        }

    }
}
