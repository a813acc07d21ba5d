using System.IO;
using System.Media;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PostcardMaker.Tests
{
    public class MusicTests
    {
        /// <summary>Mono's SoundPlayer keeps whether it is stopped in a field of its own. Its play
        /// thread starts a moment after PlayLooping, so the test waits as a user's clicks do.</summary>
        static bool Stopped(SoundPlayer p) => Harness.Get<bool>(p, "stopped");

        [Fact]
        public void MusicBoxLoopsTheDecodedMusicAndClosingStopsIt()
        {
            Form1 form = Harness.Start();
            SoundPlayer player = Harness.Get<SoundPlayer>(form, "OggPlayer");
            byte[] wav = ((MemoryStream)player.Stream).ToArray();
            Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
            Assert.Equal("WAVE", Encoding.ASCII.GetString(wav, 8, 4));
            Assert.Equal(22050, System.BitConverter.ToInt32(wav, 24));
            Assert.Equal(wav.Length - 44, System.BitConverter.ToInt32(wav, 40));
            Assert.Equal(2 * 22050 * 2, wav.Length - 44);

            CheckBox music = Harness.Get<CheckBox>(form, "Music");
            music.Checked = true;
            Harness.Pump(200);
            Assert.False(Stopped(player));
            music.Checked = false;
            Assert.True(Stopped(player));
            music.Checked = true;
            Harness.Pump(200);
            form.Close();
            Assert.True(Stopped(player));
        }
    }
}
