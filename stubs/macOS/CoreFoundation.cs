// Stand-in for CoreFoundation, CoreGraphics and CoreAnimation (see Foundation.cs): the main queue
// that NSApplication.Main runs, and plain geometry, colour and layer values.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace CoreFoundation
{
    /// <summary>
    /// The main queue. While NSApplication.Main runs its loop, posted work waits for that loop;
    /// while no loop runs, it runs at once on the caller's thread.
    /// </summary>
    public class DispatchQueue
    {
        public static DispatchQueue MainQueue { get; } = new DispatchQueue();

        BlockingCollection<Action> loop;
        Thread loopThread;

        public void DispatchAsync(Action action)
        {
            var queue = loop;
            if (queue == null || !queue.TryAdd(action))
                action();
        }

        public void DispatchSync(Action action)
        {
            if (loop == null || Thread.CurrentThread == loopThread)
            {
                action();
                return;
            }
            using var done = new ManualResetEventSlim();
            DispatchAsync(() => { try { action(); } finally { done.Set(); } });
            done.Wait();
        }

        /// <summary>Runs first, then what is posted, until Stop.</summary>
        internal void Run(Action first)
        {
            loopThread = Thread.CurrentThread;
            loop = new BlockingCollection<Action> { first };
            foreach (var action in loop.GetConsumingEnumerable())
                action();
            loop = null;
            loopThread = null;
        }

        internal void Stop() => loop?.CompleteAdding();
    }
}

namespace CoreGraphics
{
    public struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height) { X = x; Y = y; Width = width; Height = height; }
        public nfloat X { get; set; }
        public nfloat Y { get; set; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
    }

    public class CGColor
    {
        public CGColor(nfloat red, nfloat green, nfloat blue) { Red = red; Green = green; Blue = blue; }
        public nfloat Red { get; }
        public nfloat Green { get; }
        public nfloat Blue { get; }
    }
}

namespace CoreAnimation
{
    using CoreGraphics;

    public class CALayer
    {
        public CGRect Frame { get; set; }
        public CGColor BackgroundColor { get; set; }
        public CGColor BorderColor { get; set; }
        public nfloat CornerRadius { get; set; }
        public nfloat BorderWidth { get; set; }
    }
}
