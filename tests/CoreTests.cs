/*
 * xUnit tests of the engine core, each driving frames by calling Stage.update by hand. Engines
 * come from EngineTest's start helper. Recorder and RecordingEntity count updates and, given a log
 * and a name, are expected to append lines such as "first init" and "first dispose", so the order
 * of events can be asserted. The tests cover per-frame updates and stopping, pausing with forced
 * steps, the element tree (start order, lookup, iteration, removal), ownership checks, groups,
 * holders and frame-counting timers.
 */
using System;
using System.Collections.Generic;
using ActionLib.Common.Errors;
using ActionLib.Display;
using ActionLib.Engine.Actions;
using ActionLib.Engine.Core;
using ActionLib.Engine.Particles;
using Xunit;

namespace ActionLibTests
{
    public class CoreTests : EngineTest
    {
        [Fact]
        public void engineUpdatesEachFrameUntilStopped()
        {
            var log = new List<string>();
            var first = new Recorder(log, "first");
            var late = new Recorder(log, "late");
            var engine = start(first);
            // late is added during first's first update; the asserts expect it to wait until the
            // next frame.
            first.onFrame = () => { if (first.updates == 1) engine.addComponent(late); };

            Stage.update();
            Assert.Equal(1, first.updates);
            Assert.Equal(0, late.updates);

            Stage.update();
            Assert.Equal(2, first.updates);
            Assert.Equal(1, late.updates);
            Assert.Equal(2, engine.currentTick);

            engine.stop();
            Stage.update();
            Assert.Equal(2, first.updates);
            // Init and dispose both follow add order: first, then late.
            Assert.Equal(new[] { "first init", "late init", "first dispose", "late dispose" }, log);
        }

        [Fact]
        public void pausedEngineStepsOnlyByHand()
        {
            var recorder = new Recorder();
            var engine = start(recorder);
            var events = new List<string>();
            engine.pauseEvent += e => events.Add("pause");
            engine.resumeEvent += e => events.Add("resume");

            engine.pause();
            // Pausing sets the static ParticlesEmitter.paused; resume clears it.
            Assert.True(ParticlesEmitter.paused);
            Stage.update();
            Assert.Equal(0, recorder.updates);

            // Forced steps run even while paused: two steps, two updates.
            engine.doStepsForce(2);
            Assert.Equal(2, recorder.updates);

            engine.resume();
            Assert.False(ParticlesEmitter.paused);
            Stage.update();
            Assert.Equal(3, recorder.updates);
            Assert.Equal(new[] { "pause", "resume" }, events);

            // An engine that was never started refuses pause.
            Assert.Throws<NotInitializedError>(() => new Engine().pause());
        }

        [Fact]
        public void treeStartsFindsAndRemovesElements()
        {
            var log = new List<string>();
            var child = new Recorder(log, "child");
            var hero = new RecordingEntity(log, "hero");
            hero.addComponent(child);
            var engine = start();
            engine.addComponent(hero);
            // The child starts before the entity that holds it.
            Assert.Equal(new[] { "child init", "hero init" }, log);

            Assert.Same(hero, engine.getComponentByName("hero"));
            Assert.Same(child, engine.getComponentByPath("hero/child"));
            Assert.Same(child, hero.getComponentByType<Recorder>());
            // A path joins each element's toString with '/', starting below the engine;
            // getComponentByPath resolves the same form.
            Assert.Equal(hero.toString() + "/" + child.toString(), child.getPath());

            var found = new List<ElementBase>();
            engine.forEach<Entity>(found.Add);
            var entities = engine.getIterator<Entity>();
            while (entities.MoveNext()) found.Add(entities.Current);
            var walk = new ElementTreeIterator(engine);
            while (walk.MoveNext()) found.Add(walk.Current);
            // Both Entity-typed walks give hero alone; the tree walk starts at the engine itself,
            // then a Component the engine already holds, then hero and child.
            Assert.Equal(new ElementBase[] { hero, hero, engine, engine.getComponentByType<Component>(), hero, child }, found);

            log.Clear();
            ElementActions.remove(hero);
            // Removing the entity disposes it before its child and takes it out of lookup.
            Assert.Equal(new[] { "hero dispose", "child dispose" }, log);
            Assert.Null(engine.getComponentByName("hero"));

            // A disposed component can be added again; it starts anew and updates on the next
            // frame.
            engine.addComponent(child);
            Stage.update();
            Assert.True(child.isInitialized);
            Assert.Equal(1, child.updates);
        }

        [Fact]
        public void treeWalkStaysBelowItsRoot()
        {
            var leaf = new Entity();
            var sibling = new Entity();
            // leaf and sibling share one parent; a walk rooted at leaf yields leaf only.
            Entity.fromComponents(leaf, sibling);

            var walk = new ElementTreeIterator(leaf);
            Assert.True(walk.MoveNext());
            Assert.Same(leaf, walk.Current);
            Assert.False(walk.MoveNext());
        }

        [Fact]
        public void containersRefuseOthersComponents()
        {
            var owner = new Entity();
            var stranger = new Entity();
            var component = new Component();
            owner.addComponent(component);

            // Assert.Throws matches the exact type, so both calls must throw a plain Exception,
            // since component already belongs to owner.
            Assert.Throws<Exception>(() => stranger.addComponent(component));
            Assert.Throws<Exception>(() => stranger.removeComponent(component));
        }

        [Fact]
        public void groupsCountInitializedMembers()
        {
            var group = new Group<Recorder>();
            var fast = new FastGroup<Recorder>();
            var events = new List<string>();
            group.changeEvent += g => events.Add("change");
            group.emptyEvent += g => events.Add("empty");
            fast.emptyEvent += g => events.Add("fast empty");
            var early = new Recorder();
            var late = new Recorder();
            group.add(early);
            fast.add(early);
            // Members count only once initialized; early's engine has not started yet.
            Assert.Equal(0, group.count);

            var engine = start(early);
            engine.addComponent(late);
            group.add(late);
            fast.add(late);
            Assert.Equal(2, group.count);
            Assert.Equal(2, fast.count);

            engine.removeComponent(early);
            engine.removeComponent(late);
            Assert.True(group.isEmpty);
            Assert.True(fast.isEmpty);
            // early starting, late joining and early leaving give one change each; late leaving
            // empties both groups, fast's empty coming before group's change and empty.
            Assert.Equal(new[] { "change", "change", "change", "fast empty", "change", "empty" }, events);
        }

        [Fact]
        public void groupWalkSurvivesChangesToItsMembers()
        {
            var group = new Group<ElementBase>();
            var first = new Recorder();
            var second = new Recorder();
            var entity = new Entity();
            var added = new Recorder();
            var engine = start(first, second, entity);
            foreach (var item in new ElementBase[] { first, second, entity, added }) group.add(item);
            var changes = 0;
            group.changeEvent += g => changes++;

            var visited = new List<ElementBase>();
            group.forEach(item =>
            {
                visited.Add(item);
                if (item != first) return;
                engine.removeComponent(first);
                engine.addComponent(added);
            });
            Assert.Equal(new ElementBase[] { first, second, entity, added }, visited);
            Assert.Equal(3, group.count);
            // The walk keeps second after first is removed and reaches added once the engine takes
            // it; the removal and the addition during the walk give one change.
            Assert.Equal(1, changes);

            var entities = new List<Entity>();
            // forEach of a type visits only members of that type.
            group.forEach<Entity>(entities.Add);
            Assert.Equal(new[] { entity }, entities);
        }

        [Fact]
        public void holderOwnsOneValueAndKeepsItsLock()
        {
            var entity = new Entity();
            start(entity);
            var holder = new ElementHolder<Recorder>(entity);
            var first = new Recorder();
            var second = new Recorder();
            var reference = new ElementReference<Recorder> { value = first };

            holder.value = first;
            // Setting value adds it to the entity and starts it; replacing it disposes the old
            // value and empties references to it.
            Assert.True(first.isInitialized);
            holder.value = second;
            Assert.True(first.isDisposed);
            Assert.True(reference.isEmpty);
            Assert.Same(second, entity.getComponentByType<Recorder>());

            var owner = new object();
            // While locked, setting value throws and only the same owner object can unlock.
            holder.@lock(owner);
            Assert.Throws<Exception>(() => holder.value = first);
            Assert.Throws<Exception>(() => holder.unlock(new object()));
            holder.unlock(owner);
            // Clearing disposes the held value.
            holder.clear();
            Assert.True(holder.isEmpty);
            Assert.True(second.isDisposed);
        }

        [Fact]
        public void timersCountPolledFrames()
        {
            var delay = new DelayActivity(50);
            var timer = new TimerActivity(50, 2);
            var states = new List<string>();

            for (var frame = 0; frame < 6; frame++)
            {
                Stage.update();
                states.Add(string.Format("{0}{1}{2}", delay.complete ? "D" : "-", timer.tick ? "T" : "-", timer.complete ? "C" : "-"));
            }

            // 50 ms is 3 frames: the delay completes on frame 3 and stays complete; the timer
            // ticks on frames 3 and 6, tick being true only on those frames, and completes on its
            // 2nd tick.
            Assert.Equal(new[] { "---", "---", "DT-", "D--", "D--", "DTC" }, states);
        }
    }
}
