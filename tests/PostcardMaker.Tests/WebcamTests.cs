/*
 * Webcam tests that use still pictures in a temporary folder, named by POSTCARD_CAMERA_DIR, as
 * camera devices. Each picture's file name becomes a device name. Tick fires the form's PhotoTimer
 * on demand, so the countdown can be stepped one tick at a time. The tests cover preview, the
 * countdown that keeps a photo, switching devices, and having no cameras at all.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PostcardMaker.Tests
{
    public class WebcamTests
    {
        static Form1 StartWithCameras()
        {
            // A new GUID in the folder name keeps test runs from sharing or overwriting each
            // other's camera files.
            string dir = Path.Combine(Path.GetTempPath(), "pm-cameras-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The two cameras differ in size (640x480 and 320x240) and colour, so the tests can
            // tell which device produced an image.
            File.Copy(Harness.Picture(640, 480, Color.FromArgb(48, 96, 160)), Path.Combine(dir, "cameraA.png"));
            File.Copy(Harness.Picture(320, 240, Color.FromArgb(160, 96, 48)), Path.Combine(dir, "cameraB.png"));
            // The variable is set only around Start and cleared in finally, so forms started by
            // other tests see no cameras.
            Environment.SetEnvironmentVariable("POSTCARD_CAMERA_DIR", dir);
            try { return Harness.Start(); }
            finally { Environment.SetEnvironmentVariable("POSTCARD_CAMERA_DIR", null); }
        }

        static void Tick(Form1 form)
        {
            var timer = Harness.Get<Timer>(form, "PhotoTimer");
            // Timer.OnTick is protected, so it is called through reflection. This raises the Tick
            // event at once instead of waiting for the interval.
            typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void WebcamButtonShowsThePreviewThenKeepsThePhotoAfterTheCountdown()
        {
            Form1 form = StartWithCameras();
            Button start = Harness.Get<Button>(form, "Start");
            try
            {
                Assert.True(start.Enabled);
                start.PerformClick();
                // This pumps messages for 400 ms so the preview can reach ScreenBox before its
                // pixel is read.
                Harness.Pump(400);
                Assert.Equal("Take it", start.Text);
                Assert.False(Harness.Get<ToolStripMenuItem>(form, "fileToolStripMenuItem2").Enabled);
                // The preview shows cameraA's colour, so the first listed camera is the default
                // device.
                Assert.Equal(Color.FromArgb(48, 96, 160), ((Bitmap)Harness.Get<PictureBox>(form, "ScreenBox").Image).GetPixel(5, 5));

                start.PerformClick();
                // After two ticks the capture object must still exist, which means the photo is
                // taken on the third tick.
                Tick(form); Tick(form);
                Assert.NotNull(Harness.Get<DirectX.Capture.Capture>(form, "capture"));
                Tick(form);
                Bitmap photo = Harness.Get<Bitmap[]>(form, "Bg")[0];
                // The 640x480 source is stored at the fixed card size of 567x378. The source is a
                // single colour, so the pixel at (300, 200) keeps it.
                Assert.Equal(new Size(567, 378), photo.Size);
                Assert.Equal(Color.FromArgb(48, 96, 160).ToArgb(), photo.GetPixel(300, 200).ToArgb());
                Assert.Equal("Webcam", start.Text);
                Assert.True(Harness.Get<ToolStripMenuItem>(form, "filtersToolStripMenuItem").Enabled);

                // A third click starts a new preview, so the button cycles rather than staying
                // finished.
                start.PerformClick();
                Assert.Equal("Take it", start.Text);
            }
            finally
            {
                // Disposing the capture before closing the form releases the device. The
                // null-conditional covers the case where no capture is left.
                Harness.Get<DirectX.Capture.Capture>(form, "capture")?.Dispose();
                form.Close();
            }
        }

        [Fact]
        public void VideoDevicesMenuListsNoneAndEachDevice()
        {
            Form1 form = StartWithCameras();
            ToolStripMenuItem devices = Harness.Get<ToolStripMenuItem>(form, "VideoDevices");
            Button start = Harness.Get<Button>(form, "Start");
            try
            {
                // "None" is always first, followed by the devices in folder order.
                Assert.Equal(new[] { "None", "cameraA", "cameraB" }, new[] { devices.DropDownItems[0].Text, devices.DropDownItems[1].Text, devices.DropDownItems[2].Text });
                Assert.True(((ToolStripMenuItem)devices.DropDownItems[1]).Checked);
                devices.DropDownItems[2].PerformClick();
                Assert.True(((ToolStripMenuItem)devices.DropDownItems[2]).Checked);
                Assert.Equal("cameraB", Harness.Get<DirectX.Capture.Capture>(form, "capture").VideoDevice.Name);
                devices.DropDownItems[0].PerformClick();
                Assert.True(((ToolStripMenuItem)devices.DropDownItems[0]).Checked);
                // Choosing "None" disables the webcam button.
                Assert.False(start.Enabled);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void WithoutCamerasTheWebcamButtonStaysDisabled()
        {
            Form1 form = Harness.Start();
            try
            {
                Assert.False(Harness.Get<Button>(form, "Start").Enabled);
                // With no camera folder set, "None" is the only menu entry.
                Assert.Single(Harness.Get<ToolStripMenuItem>(form, "VideoDevices").DropDownItems);
            }
            finally { form.Close(); }
        }
    }
}
