using System;
using System.Collections.Generic;
using ActionLib.Engine.Core;
using Xunit;

// Stage, AppPlatform, ParticlesEmitter and FlurryApi.instance are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ActionLibTests
{
    /// <summary>
    /// An updatable component that writes its start and end into a log and counts its updates.
    /// </summary>
    class Recorder : Component
    {
        public readonly List<string> log;
        public int updates;
        public Action onFrame;

        public Recorder(List<string> log = null, string name = null)
        {
            this.log = log ?? new List<string>();
            this.name = name;
        }

        protected override void onInitialize()
        {
            isUpdatable = true;
            log.Add(name + " init");
        }

        protected override void onDispose()
        {
            log.Add(name + " dispose");
        }

        protected override void onUpdate()
        {
            updates++;
            if (onFrame != null) onFrame();
        }
    }

    class RecordingEntity : Entity
    {
        readonly List<string> _log;

        public RecordingEntity(List<string> log, string name)
        {
            _log = log;
            this.name = name;
        }

        protected override void onInitialize()
        {
            _log.Add(name + " init");
        }

        protected override void onDispose()
        {
            _log.Add(name + " dispose");
        }
    }

    /// <summary>
    /// Stops every engine that a test started, so no engine stays on the Stage's frames.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        readonly List<Engine> _engines = new List<Engine>();

        internal Engine start(params ElementBase[] components)
        {
            var engine = new Engine();
            engine.addComponents(components);
            engine.start();
            _engines.Add(engine);
            return engine;
        }

        public void Dispose()
        {
            foreach (var engine in _engines)
            {
                if (engine.isInitialized) engine.stop();
            }
        }
    }
}
