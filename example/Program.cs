// The library's example. It plays the host's part: the game loop, which calls Stage.update once a
// frame, and the Android main activity, which the analytics part reports through.
using System;
using System.IO;
using ActionLib.Display;
using ActionLib.Engine.Actions;
using ActionLib.Engine.Core;
using ActionLib.Engine.Data;
using ActionLib.Engine.Particles;
using ActionLib.Engine.Renderers;
using ActionLib.Engine.Resources;
using ActionLib.FlurryIntegration;
using ActionLib.Platforms;
using ActionLib.Platforms.Android;
using Android.App;
using Microsoft.Xna.Framework;

/// <summary>
/// Moves its Position by (2, 1) on every update it gets; the sprite renderer below is given that
/// same Position.
/// </summary>
class Mover : Component
{
    public readonly Position position = new Position();

    protected override void onInitialize()
    {
        isUpdatable = true;
    }

    protected override void onUpdate()
    {
        position.add(new Vector2(2, 1));
    }
}

/// <summary>
/// Forwards the activity's resume and pause to AppPlatform, which raises appActivateEvent and
/// appDeactivateEvent for whatever subscribed.
/// </summary>
class MainActivity : Activity
{
    public void onResume()
    {
        AppPlatform.activate();
    }

    public void onPause()
    {
        AppPlatform.deactivate();
    }
}

static class Program
{
    static void Main()
    {
        Console.WriteLine("-- engine: a mover and a sprite on a layer");
        var layer = new DisplayContainer();
        var engine = new Engine();
        var mover = new Mover();
        var rotation = new Rotation();
        var sprite = new SpriteRenderer(new SpriteResource(), layer);
        sprite.renderPosition = mover.position;
        sprite.renderRotation = rotation;
        engine.addComponent(Entity.fromComponents(mover, sprite));
        engine.start();
        frames(engine, sprite, 3);

        Console.WriteLine("-- pause, one forced step, resume");
        engine.pause();
        Console.WriteLine("emitters paused: {0}", ParticlesEmitter.paused);
        // The Stage still ticks while paused, but the core tests show a paused engine updates no
        // component; doStepsForce below steps them by hand.
        frames(engine, sprite, 1);
        engine.doStepsForce(1);
        Console.WriteLine("forced step: sprite at {0}", sprite.position);
        engine.resume();
        frames(engine, sprite, 1);

        Console.WriteLine("-- tween: rotation to 90 over 50 ms (3 frames)");
        // Stage.timeToFrames turns 50 ms into ceil(50 * 60 / 1000) = 3 frames, so from 0 the angle
        // reads 30, 60 and 90, one third per frame.
        engine.tweenManager.addTween(rotation, Rotation.ANGLE, 90, 50);
        for (var i = 0; i < 3; i++)
        {
            Stage.update();
            Console.WriteLine("tick {0}: angle {1}", engine.currentTick, rotation.angle);
        }

        Console.WriteLine("-- movie clip: 3 frames, 2 ticks each, removed when done");
        var clip = new MovieClipRenderer(new MovieClipResource(3, 2), layer);
        // ElementActions.remove is the action the tree test uses to dispose an element and take it
        // out of the tree.
        clip.onPlayComplete(ElementActions.remove);
        clip.animation.isActive = true;
        engine.addComponent(clip);
        Console.WriteLine("layer holds {0} objects, clip at index {1}", layer.numChildren, clip.childIndex);
        // Six frames: a FrameAnimation with ticksPerFrame 2 moves to frame 1 on its 2nd update,
        // frame 2 on the 4th, and on the 6th, at the last frame, stops and calls completeHandler.
        for (var i = 0; i < 6; i++)
        {
            Stage.update();
            Console.WriteLine("tick {0}: clip frame {1}, on the layer: {2}", engine.currentTick, clip.clip.currentFrame, clip.clip.parent == layer);
        }

        // Stopping disposes the engine's components, as the first core test logs.
        engine.stop();
        Console.WriteLine("stopped: layer holds {0} objects", layer.numChildren);

        Console.WriteLine("-- analytics");
        var activity = new MainActivity();
        AndroidPlatform.mainActivity = activity;
        FlurryApi.showDebugMessages = true;
        FlurryApi.showEventMessages = true;
        FlurryApi.crashReportingEnabled = true;
        FlurryApi.initialize("EXAMPLE_API_KEY");
        var flurry = FlurryApi.instance;
        flurry.logEvent("game_start");
        flurry.logEvent("level_start", "level", "1");
        flurry.logTimedEvent("boss_fight", "boss", "dragon");
        flurry.endTimedEvent("boss_fight", "result", "won");
        flurry.logError("save_failed", "could not save", new IOException("disk full"));
        // Pausing then resuming raises both AppPlatform events in turn.
        activity.onPause();
        activity.onResume();
    }

    /// <summary>
    /// Runs count Stage frames and prints the engine tick and sprite position after each.
    /// </summary>
    static void frames(Engine engine, SpriteRenderer sprite, int count)
    {
        for (var i = 0; i < count; i++)
        {
            Stage.update();
            Console.WriteLine("tick {0}: sprite at {1}", engine.currentTick, sprite.position);
        }
    }
}
