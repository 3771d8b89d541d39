// Stand-in for CoreFoundation, CoreGraphics and CoreAnimation (see Foundation.cs): the main queue
// that NSApplication.Main runs, and plain geometry, colour and layer values.
using System;
using System.Collections.Concurrent;

namespace CoreFoundation
{
    /// <summary>
    /// The main queue. While NSApplication.Main runs its loop, posted work waits for that loop;
    /// while no loop runs, before it or after Stop, it runs at once on the caller's thread.
    /// </summary>
    public class DispatchQueue
    {
        public static DispatchQueue MainQueue { get; } = new DispatchQueue();

        BlockingCollection<Action> loop;

        public void DispatchAsync(Action action)
        {
            lock (this)
            {
                if (loop != null && !loop.IsAddingCompleted)
                {
                    loop.Add(action);
                    return;
                }
            }
            action();
        }

        /// <summary>Runs first, then what is posted, until Stop.</summary>
        internal void Run(Action first)
        {
            var queue = new BlockingCollection<Action> { first };
            lock (this)
                loop = queue;
            foreach (var action in queue.GetConsumingEnumerable())
                action();
        }

        internal void Stop()
        {
            lock (this)
                loop?.CompleteAdding();
        }
    }
}

namespace CoreGraphics
{
    public struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height) { Width = width; Height = height; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
    }

    public class CGColor { }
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
