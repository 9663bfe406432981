// Stand-in for SikuliSharp: the session interface the activities call, screen patterns read from
// PNG files and click offsets. The screen itself (SikuliX, Java) can't be had here: a session is
// whatever implements ISikuliSession.
using System;
using System.IO;

namespace SikuliSharp
{
    /// <summary>A screen pattern: the image to look for and how closely it must match.</summary>
    public interface IPattern
    {
        string Path { get; }

        float Similarity { get; }
    }

    /// <summary>An offset from the centre of a found pattern, in pixels.</summary>
    public struct Point
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }

    public interface ISikuliSession : IDisposable
    {
        bool Click(IPattern pattern);

        bool Click(IPattern pattern, Point offset);

        bool DoubleClick(IPattern pattern);

        bool DoubleClick(IPattern pattern, Point offset);

        bool RightClick(IPattern pattern);

        bool RightClick(IPattern pattern, Point offset);

        bool Exists(IPattern pattern, float timeoutInSeconds = 0);

        bool WaitVanish(IPattern pattern, float timeoutInSeconds = 0);
    }

    public static class Patterns
    {
        /// <summary>A pattern of an image file; the file must exist and the similarity lie in 0..1.</summary>
        public static IPattern FromFile(string path, float similarity = 0.7f)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The pattern image was not found", path);
            }
            if (similarity < 0 || similarity > 1)
            {
                throw new ArgumentOutOfRangeException("similarity");
            }
            return new FilePattern(System.IO.Path.GetFullPath(path), similarity);
        }

        private sealed class FilePattern : IPattern
        {
            public FilePattern(string path, float similarity)
            {
                Path = path;
                Similarity = similarity;
            }

            public string Path { get; }

            public float Similarity { get; }
        }
    }
}
