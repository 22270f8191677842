/*
 * Issues ids per exact runtime type, starting at 0; the counters are static, so they keep counting
 * across engines.
 */
using System;
using System.Collections.Generic;

namespace ActionLib.Engine.Core
{
    class IdManager
    {
        static Dictionary<Type, uint> _ids = new Dictionary<Type, uint>(200);

        public static uint getNextId(Type type)
        {
            uint nextId;
            if (!_ids.TryGetValue(type, out nextId)) nextId = 0;
            _ids[type] = nextId + 1;
            return nextId;
        }
    }
}
