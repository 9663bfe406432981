using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
    /// <summary>
    /// Posts a multipart/form-data request: FileParameter values become file parts, every other
    /// value a plain form field.
    /// </summary>
    public static class FormUpload
    {
        public class FileParameter
        {
            public FileParameter(byte[] file, string fileName, string contentType)
            {
                File = file;
                FileName = fileName;
                ContentType = contentType;
            }

            public byte[] File { get; set; }

            public string FileName { get; set; }

            public string ContentType { get; set; }
        }

        /// <summary>
        /// authHeader holds the scheme and its credentials ("Basic", token); an empty scheme sends
        /// no Authorization header.
        /// </summary>
        public static HttpWebResponse MultipartFormDataPost(string postUrl, string userAgent, Dictionary<string, object> postParameters, KeyValuePair<string, string> authHeader)
        {
            string boundary = "----------" + Guid.NewGuid().ToString("N");
            byte[] formData = GetMultipartFormData(postParameters, boundary);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(postUrl);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.UserAgent = userAgent;
            request.ContentLength = formData.Length;
            if (!string.IsNullOrEmpty(authHeader.Key))
                request.Headers[HttpRequestHeader.Authorization] = authHeader.Key + " " + authHeader.Value;

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(formData, 0, formData.Length);
            }
            return (HttpWebResponse)request.GetResponse();
        }

        private static byte[] GetMultipartFormData(Dictionary<string, object> postParameters, string boundary)
        {
            using (MemoryStream formDataStream = new MemoryStream())
            {
                foreach (var parameter in postParameters)
                {
                    string header;
                    FileParameter file = parameter.Value as FileParameter;
                    if (file != null)
                    {
                        header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                            boundary, parameter.Key, file.FileName ?? parameter.Key, file.ContentType ?? "application/octet-stream");
                        Write(formDataStream, header);
                        formDataStream.Write(file.File, 0, file.File.Length);
                    }
                    else
                    {
                        header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}", boundary, parameter.Key, parameter.Value);
                        Write(formDataStream, header);
                    }
                    Write(formDataStream, "\r\n");
                }
                Write(formDataStream, "--" + boundary + "--\r\n");
                return formDataStream.ToArray();
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
