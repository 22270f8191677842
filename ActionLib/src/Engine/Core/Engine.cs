/*
 * Root of the element tree that also drives the step loop. start initializes the engine with
 * itself as its engine, adds a TickCounter and subscribes the ProcessManager to
 * Stage.beforeFrameEvent. pause and resume remove and restore that subscription, together with the
 * tweens and the shared particle pause flag. stop tears down the tree before disposing the process
 * manager and removing tweens.
 */
using System;
using ActionLib.Engine.Components;
using ActionLib.Common.Logging;
using ActionLib.Display;
using ActionLib.Engine.Particles;
using ActionLib.Motion;

namespace ActionLib.Engine.Core
{
    public class Engine : ElementContainer, IHasTweenManager
    {
        public event Action<Engine> resumeEvent;
        public event Action<Engine> pauseEvent;

        public TweenManager tweenManager { get; private set; }
        
        public object context;

        private long _currentTick;
        internal ProcessManager processManager;

        bool _isPaused;


        public Engine(object context = null)
        {
            this.context = context;

            // менеджеры - сквозные подсистемы, которые работают и когда не все на свете инициализировано
            processManager = new ProcessManager();
            tweenManager = new TweenManager();
        }




        #region Engine
        private static readonly Logger _logger = Logger.create<Engine>();

        public bool isPaused
        {
            set
            {
                // Goes through pause and resume so their assertions, no-op checks and events still
                // apply.
                if (value) pause();
                else resume();
            }

            get { return _isPaused; }
        }


        public long currentTick
        {
            get { return _currentTick; }
            internal set { _currentTick = value; }
        }

        public void start()
        {
            ParticlesEmitter.paused = false;

            initialize(this);
            // Added after initialize, so it is initialized at once and queued behind the updatable
            // elements already present; within a step, currentTick advances after they update.
            addComponent(new TickCounter());
            processManager.start();

            _logger.debug("initialized");
        }

        public void stop()
        {
            ParticlesEmitter.paused = false;

            dispose();
            processManager.dispose();
            tweenManager.removeAllTweens();
            _logger.debug("disposed");
        }

        public void pause()
        {
            assertIsReady();

            if(_isPaused) return;

            // ParticlesEmitter.paused is static, so every engine shares it.
            ParticlesEmitter.paused = true;

            processManager.stop();
            tweenManager.pauseAllTweens();
            _isPaused = true;
            _logger.debug("paused");

        if (pauseEvent != null) pauseEvent(this);
        }

        public void resume()
        {
            assertIsReady();

            if(!_isPaused) return;

            ParticlesEmitter.paused = false;

            processManager.start();
            tweenManager.resumeAllTweens();
            _isPaused = false;
            _logger.debug("resumed");

        if (resumeEvent != null) resumeEvent(this);
        }

        public void doStepsForce(int stepsCount = 1)
        {
            // Runs steps directly without the frame event, so it works while paused.
            assertIsReady();

            for (var step = 0; step < stepsCount; step++)
            {
                processManager.doStep();
            }
        }

        #endregion
    }
}
