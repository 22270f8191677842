/*
 * Tests WeightPool's draws, Position's measures, and frame-stepped tweens on Position and Rotation
 * as the engine runs, pauses and stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActionLib.Display;
using ActionLib.Engine.Components;
using ActionLib.Engine.Data;
using Microsoft.Xna.Framework;
using Xunit;

namespace ActionLibTests
{
    public class DataTests : EngineTest
    {
        [Fact]
        public void weightPoolGivesEachKeyItsWeightEveryRound()
        {
            var pool = new WeightPool<string>(new Dictionary<string, int> { { "a", 3 }, { "b", 1 }, { "none", 0 } });

            var firstDraws = new HashSet<string>();

            for (var round = 0; round < 100; round++)
            {
                var draws = Enumerable.Range(0, 4).Select(i => pool.acquireObject()).ToList();
                firstDraws.Add(draws[0]);
                // Weights 3, 1 and 0: every round of four draws, sorted, is three a and one b, and
                // none never appears.
                Assert.Equal(new[] { "a", "a", "a", "b" }, draws.OrderBy(key => key));
            }

            // Every index of the round can be drawn, the last one too.
            Assert.Contains("b", firstDraws);
        }

        [Fact]
        public void weightPoolWithoutPositiveWeightsKeepsEveryKey()
        {
            var pool = new WeightPool<string>(new Dictionary<string, int> { { "a", 0 }, { "b", -2 } });

            var draws = new[] { pool.acquireObject(), pool.acquireObject() }.OrderBy(key => key);
            // With no positive weight, each key is drawn once per round, the negative one too.
            Assert.Equal(new[] { "a", "b" }, draws);
        }

        [Fact]
        public void positionMeasuresDistanceAngleAndVector()
        {
            var from = new Position(1, 1);
            var to = new Position(4, 5);

            // Offsets 3 and 4 give distance 5, squared 25.
            Assert.Equal(5, from.distanceTo(to));
            Assert.Equal(25, Position.distanceSquared(from, to));
            Assert.Equal(new Vector2(3, 4), from.vectorTo(to));
            // angleTo returns radians: straight along +y from the origin is pi/2, to 6 places.
            Assert.Equal(Math.PI / 2, new Position().angleTo(new Position(0, 2)), 6);
        }

        [Fact]
        public void tweensMoveOnFramesAndFollowTheEngine()
        {
            var engine = start();
            var axis = new Position();
            var point = new Position();
            var rotation = new Rotation();
            engine.tweenManager.addTween(axis, Position.X, 30, 50);
            engine.tweenManager.addTween(point, Position.VECTOR, new Vector2(6, 3), 50);
            engine.tweenManager.addTween(rotation, Rotation.ANGLE, 90, 50);

            Stage.update();
            engine.pause();
            Stage.update();
            // 50 ms is 3 frames, so one frame moves each tween a third of the way: x to 10, point
            // to (2, 1), angle to 30; the paused frame moves nothing.
            Assert.Equal(new double[] { 10, 2, 1, 30 }, new[] { axis.x, point.x, point.y, rotation.angle });

            engine.resume();
            Stage.update();
            Stage.update();
            // Two more frames reach the targets.
            Assert.Equal(new double[] { 30, 6, 3, 90 }, new[] { axis.x, point.x, point.y, rotation.angle });

            engine.tweenManager.addTween(axis, Position.X, 0, 50);
            engine.stop();
            Stage.update();
            // After stop the new tween takes no step, so x stays 30.
            Assert.Equal(30, axis.x);
        }
    }
}
