// Stands in for NGUI's BetterList<T>: a growable list with a public size.
using System;

public class BetterList<T>
{
	T[] buffer = new T[8];
	public int size;

	public T this[int i] { get { return buffer[i]; } }

	public void Add(T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, size * 2);
		buffer[size++] = item;
	}
}
