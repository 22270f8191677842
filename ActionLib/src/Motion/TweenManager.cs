using System;
using System.Collections.Generic;
using ActionLib.Display;
using ActionLib.Motion.Properties;
using Microsoft.Xna.Framework;

namespace ActionLib.Motion
{
    /// <summary>
    /// Moves properties linearly to a value over a time in milliseconds, one step each Stage frame
    /// unless paused; a tween is dropped when it ends.
    /// </summary>
    public class TweenManager
    {
        /// <summary>
        /// Each tween is a step that returns true once it has set its final value.
        /// </summary>
        readonly List<Func<bool>> _tweens = new List<Func<bool>>();
        readonly Action _updateAction;
        bool _isPaused;

        public TweenManager()
        {
            _updateAction = update;
        }

        public void addTween<T>(T target, FloatProperty<T> property, float value, float time)
        {
            var from = property.getter(target);
            add(time, progress => property.setter(target, MathHelper.Lerp(from, value, progress)));
        }

        public void addTween<T>(T target, VectorProperty<T> property, Vector2 value, float time)
        {
            var from = property.getter(target);
            add(time, progress => property.setter(target, Vector2.Lerp(from, value, progress)));
        }

        public void pauseAllTweens()
        {
            _isPaused = true;
        }

        public void resumeAllTweens()
        {
            _isPaused = false;
        }

        public void removeAllTweens()
        {
            _tweens.Clear();
            Stage.beforeFrameEvent -= _updateAction;
        }

        /// <summary>
        /// The manager listens to the Stage only while it holds tweens.
        /// </summary>
        void add(float time, Action<float> apply)
        {
            var totalFrames = Math.Max(1, Stage.timeToFrames(time));
            var frame = 0;

            if (_tweens.Count == 0) Stage.beforeFrameEvent += _updateAction;

            _tweens.Add(() =>
            {
                frame++;
                apply((float) frame / totalFrames);
                return frame >= totalFrames;
            });
        }

        void update()
        {
            if (_isPaused) return;

            // RemoveAll runs each step once, in order, and drops the finished ones.
            _tweens.RemoveAll(step => step());

            if (_tweens.Count == 0) Stage.beforeFrameEvent -= _updateAction;
        }
    }
}
