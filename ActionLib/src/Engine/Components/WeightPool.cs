/*
 * Hands out keys at random so that, within each cycle, every key comes back exactly as many times
 * as its weight. Free slots carry cumulative ceilings. acquireObject draws an index from 0 to the
 * total minus one, takes the first free slot whose ceiling exceeds it and spends one of that
 * slot's uses. A spent slot leaves the free list and the ceilings are rebuilt. Once every slot is
 * spent, resetSlots refills all counts for a new cycle.
 */
using System.Collections.Generic;
using ActionLib.Common.Utils;

namespace ActionLib.Engine.Components
{
    public class WeightPool<T>
    {
        private int _maxWeight;
        private List<WeightSlot<T>> _allSlots = new List<WeightSlot<T>>();
        private List<WeightSlot<T>> _freeSlots = new List<WeightSlot<T>>();

        public WeightPool(IDictionary<T, int> weights)
        {
            initialize(weights);
            resetSlots();
        }

        private void initialize(IDictionary<T, int> weights)
        {
            foreach (var kvp in weights)
            {
                if (kvp.Value > 0)
                {
                    var slot = new WeightSlot<T>();
                    slot.data = kvp.Key;
                    slot.weight = kvp.Value;
                    _allSlots.Add(slot);
                }
            }

            // Если все веса были <= 0 - взять по весу 1 для всех ключей (иначе приложение упадет)
            if (_allSlots.Count == 0)
            {
                foreach (var kvp in weights)
                {
                    var slot = new WeightSlot<T>();
                    slot.data = kvp.Key;
                    slot.weight = 1;
                    _allSlots.Add(slot);
                }
            }
        }

        public T acquireObject()
        {
            // Example: weights A=2 and B=3 give ceilings 2 and 5, so indexes 0-1 pick A and 2-4
            // pick B.
            var weightIndex = RandomUtil.randomInt(0, _maxWeight - 1);
            var slot = findFreeSlot(weightIndex);

            slot.currentCount--;

            if (slot.currentCount == 0)
            {
                _freeSlots.Remove(slot);
                // If A is spent first, B alone gets ceiling 3 and the range shrinks to match;
                // ceilings always use full weights, not remaining counts.
                if (_freeSlots.Count == 0) resetSlots();
                else updateMaxWaight();
            }

            return slot.data;
        }

        private WeightSlot<T> findFreeSlot(int weightIndex)
        {
            foreach (var slot in _freeSlots)
            {
                if (weightIndex < slot.weightCeil) return slot;
            }

            return null;
        }

        private void resetSlots()
        {
            _maxWeight = 0;

            foreach (var slot in _allSlots)
            {
                _maxWeight += slot.weight;
                slot.weightCeil = _maxWeight;
                slot.currentCount = slot.weight;
                _freeSlots.Add(slot);
            }
        }

        private void updateMaxWaight()
        {
            _maxWeight = 0;

            foreach (var slot in _freeSlots)
            {
                _maxWeight += slot.weight;
                slot.weightCeil = _maxWeight;
            }
        }
    }

    class WeightSlot<T>
    {
        public T data;
        public int weight;
        public int weightCeil;
        public int currentCount;
    }
}
