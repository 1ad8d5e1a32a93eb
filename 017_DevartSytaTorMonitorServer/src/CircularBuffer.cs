namespace Devart.SytaTor.Monitor.Server;

using global::System;
using global::System.Collections;
using global::System.Collections.Generic;

/// <summary>
/// Represents a custom collection; supports circular approach to storing a custom number of recently added items
/// </summary>
/// <typeparam name="TValue">Type of items</typeparam>
internal class CircularBuffer<TValue> : ICollection<TValue>
{
    private readonly int capacity;
    private readonly List<TValue> items;
    /// <summary>
    /// Slot of the oldest item once the buffer is full, which is also where the next write goes.
    /// </summary>
    private int position;

    /// <summary>
    /// Initializes a new instance of <see cref="CircularBuffer{TValue}"/> class
    /// </summary>
    /// <param name="capacity">Collection capacity</param>
    public CircularBuffer(int capacity)
    {
        this.capacity = capacity;
        this.items = new List<TValue>(capacity);
    }

    /// <inheritdoc/>
    public int Count
    {
        get
        {
            lock (this.items)
            {
                return this.items.Count;
            }
        }
    }

    /// <inheritdoc/>
    public bool IsReadOnly => false;

    /// <inheritdoc/>
    public void Add(TValue value)
    {
        lock (this.items)
        {
            if (this.items.Count < this.capacity)
            {
                this.items.Add(value);
            }
            else
            {
                this.items[this.position] = value;
                
                // Wraps back to 0 when it reaches the end, e.g. capacity 3 moves 0,1,2,0.
                if (++this.position == this.items.Count)
                {
                    this.position = 0;
                }
            }
        }
    }

    /// <inheritdoc/>
    public void Clear()
    {
        lock (this.items)
        {
            // The write position is reset together with the items.
            this.items.Clear();
            this.position = 0;
        }
    }

    /// <inheritdoc/>
    public bool Contains(TValue value)
    {
        lock (this.items)
        {
            return this.items.Contains(value);
        }
    }

    /// <inheritdoc/>
    public void CopyTo(TValue[] array, int arrayIndex)
    {
        lock (this.items)
        {
            // nothing to copy or copying with the wrong offset
            if (arrayIndex >= this.items.Count)
            {
                return;
            }

            // start from the tail end

            int _tailPosition = this.position;

            for (int _index = 0; _index < array.Length; _index++)
            {
                if (--_tailPosition < 0)
                {
                    _tailPosition = this.items.Count - 1;
                }

                // Slots before arrayIndex are skipped but still take an item, so the result is
                // offset instead of shifted.
                if (_index >= arrayIndex)
                {
                    array[_index] = this.items[_tailPosition];
                }

                // exit if reached the end of the last saved chunk
                if (_tailPosition == this.position)
                {
                    return;
                }
            }
        }
    }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">Removal is not supported.</exception>
    public bool Remove(TValue value)
    {
        throw new NotSupportedException("Removal is not supported!");
    }

    public IEnumerator<TValue> GetEnumerator()
    {
        // Enumerates a snapshot of the items
        TValue[] collectionReference = new TValue[this.items.Count];
        this.CopyTo(collectionReference, 0);
        foreach (var item in collectionReference)
        {
            yield return item;
        }
    }

    /// <inheritdoc/>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
