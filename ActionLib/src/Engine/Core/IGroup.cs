/*
 * Declares a contravariant collection contract for ElementBase items, with size queries and two
 * notification events.
 */
using System;

namespace ActionLib.Engine.Core
{
	public interface IGroup<in T> where T:ElementBase
	{
		event Action<object> emptyEvent;
		event Action<object> changeEvent;

		int count { get; }
		bool isEmpty { get; }
		bool hasItems { get; }
		void add(T item);
		void remove(T item);
	}
}
