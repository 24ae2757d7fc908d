using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Media;

namespace HOGEngine
{
    /// <summary>
    /// Sound effects and music. Effects are sounds\&lt;name&gt;.wav and tracks music\&lt;track&gt;.wav
    /// in the current working directory, PCM WAV files played with the volumes of the options
    /// screen (0 silent to 9 full) applied to their samples. One track plays at a time, and
    /// checkMusic starts it again whenever it has ended, so the music loops.
    /// </summary>
    class cMedia
    {
        Dictionary<string, byte[]> sounds;
        int volumeSound;
        int volumeMusic;

        SoundPlayer musicPlayer;
        string musicTrack;
        double musicSeconds;
        Stopwatch musicTimer;

        public void initMediaLibrary()
        {
            sounds = new Dictionary<string, byte[]>();
            musicTimer = new Stopwatch();
        }

        public void loadAllSounds()
        {
            foreach (string file in Directory.GetFiles(Environment.CurrentDirectory + "\\sounds", "*.wav"))
            {
                sounds[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(file);
            }
        }

        public void setVolumeSound(int volume)
        {
            volumeSound = volume;
        }

        /// <summary>
        /// A track that is playing starts again at the new volume.
        /// </summary>
        public void setVolumeMusic(int volume)
        {
            lock (this)
            {
                volumeMusic = volume;
                if (musicTrack != null)
                {
                    playMusic();
                }
            }
        }

        public void startMenuMusic()
        {
            startMusic("menu");
        }

        public void stopMenuMusic()
        {
            stopMusic();
        }

        public void startLevelMusic(string track)
        {
            startMusic(track);
        }

        public void stopLevelMusic()
        {
            stopMusic();
        }

        /// <summary>
        /// Runs every frame: a track that has played to its end starts again.
        /// </summary>
        public void checkMusic()
        {
            lock (this)
            {
                if (musicTrack != null && musicTimer.Elapsed.TotalSeconds >= musicSeconds)
                {
                    playMusic();
                }
            }
        }

        public void playSound(string name)
        {
            SoundPlayer player = new SoundPlayer(new MemoryStream(applyVolume(sounds[name], volumeSound, out _)));
            player.Play();
        }

        void startMusic(string track)
        {
            lock (this)
            {
                musicTrack = track;
                playMusic();
            }
        }

        void stopMusic()
        {
            lock (this)
            {
                if (musicPlayer != null)
                {
                    musicPlayer.Stop();
                }
                musicPlayer = null;
                musicTrack = null;
                cGlobals.isMusicPlayng = 0;
            }
        }

        void playMusic()
        {
            if (musicPlayer != null)
            {
                musicPlayer.Stop();
            }
            byte[] wave = File.ReadAllBytes(Environment.CurrentDirectory + "\\music\\" + musicTrack + ".wav");
            musicPlayer = new SoundPlayer(new MemoryStream(applyVolume(wave, volumeMusic, out musicSeconds)));
            musicPlayer.Play();
            musicTimer.Restart();
            cGlobals.isMusicPlayng = 1;
        }

        /// <summary>
        /// Returns a copy of a PCM WAV file (8 or 16 bits a sample) with every sample scaled by
        /// volume / 9, and gives its length in seconds.
        /// </summary>
        static byte[] applyVolume(byte[] wave, int volume, out double seconds)
        {
            byte[] result = (byte[])wave.Clone();
            int bitsPerSample = 16;
            int bytesPerSecond = 1;
            seconds = 0;
            // Chunks follow the 12-byte RIFF header: a 4-byte id, a 4-byte size, then the data.
            int chunk = 12;
            while (chunk + 8 <= wave.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(wave, chunk, 4);
                int size = BitConverter.ToInt32(wave, chunk + 4);
                if (id == "fmt ")
                {
                    bytesPerSecond = BitConverter.ToInt32(wave, chunk + 16);
                    bitsPerSample = BitConverter.ToInt16(wave, chunk + 22);
                }
                else if (id == "data")
                {
                    int end = Math.Min(chunk + 8 + size, wave.Length);
                    for (int i = chunk + 8; i < end; i += bitsPerSample / 8)
                    {
                        if (bitsPerSample == 8)
                        {
                            result[i] = (byte)(128 + (wave[i] - 128) * volume / 9);
                        }
                        else if (i + 1 < end)
                        {
                            short sample = (short)(BitConverter.ToInt16(wave, i) * volume / 9);
                            result[i] = (byte)sample;
                            result[i + 1] = (byte)(sample >> 8);
                        }
                    }
                    seconds = (double)(end - chunk - 8) / bytesPerSecond;
                }
                chunk += 8 + size + (size & 1);
            }
            return result;
        }
    }
}
