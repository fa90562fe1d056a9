// Stand-in for Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer: makes a player that keeps its loaded sound; no sound is played.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new SimpleAudioPlayerImplementation();
    }

    public interface ISimpleAudioPlayer : IDisposable
    {
        bool IsPlaying { get; }

        bool Load(Stream audioStream);

        void Play();

        void Stop();
    }

    class SimpleAudioPlayerImplementation : ISimpleAudioPlayer
    {
        Stream _audio;

        public bool IsPlaying { get; private set; }

        public bool Load(Stream audioStream)
        {
            Stop();
            _audio = audioStream;
            return audioStream != null;
        }

        public void Play()
        {
            // Plays nothing, and IsPlaying stays true until Stop, Load or Dispose rather than
            // ending with the sound.
            IsPlaying = _audio != null;
        }

        public void Stop()
        {
            IsPlaying = false;
        }

        public void Dispose()
        {
            Stop();
            _audio = null;
        }
    }
}
