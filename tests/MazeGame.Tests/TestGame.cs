using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using Labearinth;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// the keyboard is one for the whole process
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The real MazeGame, driven update by update. MonoGame's GL device wants every call on the
// thread that made it, so all game tests run on one thread of their own.
public class TestGame : MazeGame
{
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);

    static TestGame()
    {
        new Thread(() => { foreach (var job in work.GetConsumingEnumerable()) job(); }) { IsBackground = true }.Start();
    }

    // starts a game (Initialize, LoadContent, one frame), runs the test on it, then disposes it
    public static void Run(Action<TestGame> test)
    {
        Exception failure = null;
        using (var done = new ManualResetEventSlim())
        {
            work.Add(() =>
            {
                try
                {
                    using (var game = new TestGame())
                    {
                        game.RunOneFrame();
                        test(game);
                    }
                }
                catch (Exception e) { failure = e; }
                finally { Hold(); done.Set(); }
            });
            done.Wait();
        }
        if (failure != null) throw new Exception("game test failed", failure);
    }

    // holds the given keys, and only them, until the next call
    public static void Hold(params Keys[] keys) => setKeys.Invoke(null, new object[] { new List<Keys>(keys) });

    // one frame, updated by the given time and drawn
    public void Step(double milliSec = 16)
    {
        var time = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliSec));
        Update(time);
        Draw(time);
    }

    // presses a key for one update and lets go of it
    public void Press(Keys key) { Hold(key); Step(); Hold(); Step(); }

    // a private field of the object, as declared by the given type or its own
    public static T Field<T>(object owner, string name, Type declaring = null) =>
        (T)(declaring ?? owner.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    public T Field<T>(string name) => Field<T>(this, name, typeof(MazeGame));
}
