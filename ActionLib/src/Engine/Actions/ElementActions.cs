/*
 * Holds a shared delegate that detaches an element from its parent container.
 */
using System;
using ActionLib.Common.Utils;
using ActionLib.Engine.Core;

namespace ActionLib.Engine.Actions
{
    public static class ElementActions
    {
        public static readonly Action<ElementBase> remove = element => element.removeSelf();
    }
}
