// Stand-in for Android (Android.OS, Android.Graphics, Android.Runtime, Android.Util): bundles, the main
// looper, bitmaps read from image headers, resource ids and layout attributes.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutString(string key, string value) => this.values[key] = value;

        public void PutByteArray(string key, byte[] value) => this.values[key] = value;

        public void PutInt(string key, int value) => this.values[key] = value;

        public int GetInt(string key) => this.values.TryGetValue(key, out object value) ? (int)value : 0;
    }

    /// <summary>
    /// The main thread's message queue, installed as its SynchronizationContext, so awaited
    /// continuations come back to the UI thread. It counts the async void methods running.
    /// </summary>
    internal class Looper : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();

        private int operations;

        public override void Post(SendOrPostCallback d, object state) => this.queue.Add((d, state));

        public override void OperationStarted() => Interlocked.Increment(ref this.operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref this.operations);
            this.Post(state => { }, null);
        }

        /// <summary>
        /// Handles messages until none is queued and no async void method is still running.
        /// </summary>
        internal void RunUntilIdle()
        {
            while (Volatile.Read(ref this.operations) > 0 || this.queue.Count > 0)
            {
                var message = this.queue.Take();
                message.Callback(message.State);
            }
        }
    }
}

namespace Android.Graphics
{
    public class Point : Java.Lang.Object
    {
        public int X;

        public int Y;
    }

    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; internal set; }

        public int Height { get; internal set; }
    }

    public static class BitmapFactory
    {
        private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        /// <summary>
        /// Gives null unless the bytes are a PNG (size in the IHDR chunk) or a JPEG (size in its
        /// first SOFn segment).
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var image = new ReadOnlySpan<byte>(data, offset, length);
            if (image.Length >= 24 && image.StartsWith(PngSignature))
            {
                return new Bitmap { Width = BinaryPrimitives.ReadInt32BigEndian(image.Slice(16)), Height = BinaryPrimitives.ReadInt32BigEndian(image.Slice(20)) };
            }

            if (image.Length < 4 || image[0] != 0xFF || image[1] != 0xD8)
            {
                return null;
            }

            for (int i = 2; i + 9 <= image.Length && image[i] == 0xFF; i += 2 + BinaryPrimitives.ReadUInt16BigEndian(image.Slice(i + 2)))
            {
                byte marker = image[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    return new Bitmap { Height = BinaryPrimitives.ReadUInt16BigEndian(image.Slice(i + 5)), Width = BinaryPrimitives.ReadUInt16BigEndian(image.Slice(i + 7)) };
                }
            }

            return null;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    public enum JniHandleOwnership
    {
    }

    /// <summary>
    /// Resource ids by name through the program's Resource class, whose nested classes (Layout,
    /// Id) hold them.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }

        internal static int GetId(Assembly program, string kind, string name)
        {
            return (int)Kind(program, kind).GetField(name).GetValue(null);
        }

        internal static string GetName(Assembly program, string kind, int id)
        {
            return Kind(program, kind).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;
        }

        private static Type Kind(Assembly program, string kind)
        {
            return program.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null).GetNestedType(kind);
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceURI, string name);
    }
}
