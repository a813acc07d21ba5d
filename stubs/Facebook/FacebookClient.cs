// Stand-in for the Facebook SDK for .NET, which no registry serves here and which needs Facebook's
// servers. Only the members that Postcard Maker's Facebook form calls are here. A post keeps the
// message and any picture as files in a local folder (the environment variable FACEBOOK_STUB_DIR,
// else "facebook" in the temp folder) and answers with a new id.
using System;
using System.Collections.Generic;
using System.IO;

namespace Facebook
{
    public class FacebookMediaObject
    {
        private byte[] value;

        public string ContentType { get; set; }

        public string FileName { get; set; }

        public void SetValue(byte[] value)
        {
            this.value = value;
        }

        public byte[] GetValue()
        {
            return value;
        }
    }

    public class FacebookClient
    {
        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; }

        /// <summary>Stores the post under a new id and returns { "id": id }.</summary>
        public object Post(string path, IDictionary<string, object> parameters)
        {
            if (string.IsNullOrEmpty(AccessToken)) throw new InvalidOperationException("An access token is required to post.");
            string folder = Environment.GetEnvironmentVariable("FACEBOOK_STUB_DIR");
            if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "facebook");
            string id = Guid.NewGuid().ToString("N");
            string dir = Path.Combine(folder, id);
            Directory.CreateDirectory(dir);
            var lines = new List<string> { "path=" + path };
            foreach (var p in parameters)
            {
                if (p.Value is FacebookMediaObject media)
                    File.WriteAllBytes(Path.Combine(dir, media.FileName ?? p.Key), media.GetValue());
                else
                    lines.Add(p.Key + "=" + p.Value);
            }
            File.WriteAllLines(Path.Combine(dir, "post.txt"), lines);
            return new Dictionary<string, object> { { "id", id } };
        }
    }
}
