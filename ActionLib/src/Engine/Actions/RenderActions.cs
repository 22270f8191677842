/*
 * Holds a shared delegate that hides a renderer; it casts its argument, so any other type throws.
 */
using System;
using ActionLib.Display;
using ActionLib.Engine.Core;
using ActionLib.Motion;
using ActionLib.Engine.Renderers;

namespace ActionLib.Engine.Actions
{
    public static class RenderActions
    {
        public static readonly Action<object> hide = it => ((DisplayObjectRenderer)it).visible = false;
    }
}
