// Stand-in for the DirectX.Capture webcam library, which needs Windows' DirectShow and a camera.
// Only the members that Postcard Maker calls are here. A "device" is a picture in the folder named
// by the environment variable POSTCARD_CAMERA_DIR (one device per picture, named after its file);
// with no setting there is no device. While a preview window is set after GrapImg(), FrameEvent2 is
// raised on the UI thread with a fresh copy of that picture about every 100 ms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DirectX.Capture
{
    public class Filter
    {
        internal readonly string Path;

        internal Filter(string path)
        {
            Path = path;
            Name = System.IO.Path.GetFileNameWithoutExtension(path);
        }

        public string Name { get; }
    }

    public class FilterCollection
    {
        private readonly List<Filter> items = new List<Filter>();

        internal FilterCollection(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                string ext = System.IO.Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".bmp" || ext == ".gif")
                    items.Add(new Filter(file));
            }
        }

        public int Count => items.Count;

        public Filter this[int index] => items[index];
    }

    public class Filters
    {
        public Filters()
        {
            VideoInputDevices = new FilterCollection(Environment.GetEnvironmentVariable("POSTCARD_CAMERA_DIR"));
        }

        public FilterCollection VideoInputDevices { get; }
    }

    public class Capture : IDisposable
    {
        public delegate void HeFrame(Bitmap e);

        public event HeFrame FrameEvent2;

        private readonly Bitmap picture;
        private Timer timer;
        private Control previewWindow;

        public Capture(Filter videoDevice, Filter audioDevice)
        {
            if (videoDevice == null) throw new ArgumentException("No video device was given.");
            VideoDevice = videoDevice;
            using (Image img = Image.FromFile(videoDevice.Path)) picture = new Bitmap(img);
        }

        public Filter VideoDevice { get; }

        public Control PreviewWindow
        {
            get { return previewWindow; }
            set
            {
                previewWindow = value;
                if (value == null) StopFrames();
            }
        }

        /// <summary>Starts sending frames to FrameEvent2 while a preview window is set.</summary>
        public void GrapImg()
        {
            if (previewWindow == null || timer != null) return;
            timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => FrameEvent2?.Invoke(new Bitmap(picture));
            timer.Start();
        }

        private void StopFrames()
        {
            if (timer == null) return;
            timer.Stop();
            timer.Dispose();
            timer = null;
        }

        public void Dispose()
        {
            StopFrames();
            previewWindow = null;
        }
    }
}
