using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Xunit;

namespace SpaceWinnie.Tests
{
    /// <summary>
    /// One real Main, run for a frame. MonoGame's GL context belongs to the thread that made it,
    /// so every test's work runs on that one thread.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread thread;
        private Main main;

        public GameFixture()
        {
            thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.Start();
            Invoke(() =>
            {
                main = new Main();
                main.RunOneFrame();
            });
        }

        public void Run(Action<Main> test)
        {
            Invoke(() => test(main));
        }

        private void Invoke(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }

        public void Dispose()
        {
            Run(game => game.Dispose());
            work.CompleteAdding();
            thread.Join();
        }

        /// <summary>Reads a private field, instance or static, of the game's own classes.</summary>
        public static T Field<T>(object owner, string name, Type type = null)
        {
            return (T)(type ?? owner.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
