namespace Devart.SytaTor.Monitor.Server;

using global::System;

/// <summary>
/// Represents an update interval descriptor used for performance data collection operations
/// </summary>
internal class MetricUpdateInterval
{
    /// <summary>
    /// Ticks and count are volatile so readers on other threads see fresh values, but the
    /// increments themselves are not atomic.
    /// </summary>
    private volatile int currentTicks;
    private volatile int counter;
    private int interval;
    private int updateLimit;

    /// <summary>
    /// Initializes a new instance of the <see cref="MetricUpdateInterval"/> class
    /// </summary>
    /// <param name="interval">Interval in ticks</param>
    /// <param name="limit">Update limit</param>
    /// <remarks>
    /// When a <paramref name="limit"/> value is not greater than <c>0</c> then an unlimited number
    /// of updates is estimated. Major task of interval descriptor is to keep track of time and
    /// update count.
    /// </remarks>
    public MetricUpdateInterval(int interval, int limit)
    {
        this.UpdateInterval = interval;
        this.UpdateLimit = limit;
    }

    /// <summary>
    /// Gets or sets an amount of elapsed ticks
    /// </summary>
    /// <value>Elapsed ticks, or <c>0</c> when a full interval has elapsed</value>
    public int ElapsedTicks
    {
        get
        {
            // When currentTicks equals the interval, the getter reports 0 rather than the stored
            // count, e.g. interval 5 with 5 ticks reads as 0.
            if (!this.IsElapsed)
            {
                return this.currentTicks;
            }

            return 0;
        }
        set => this.currentTicks = value;
    }

    /// <summary>
    /// Gets a value indicating whether the update limit has been reached
    /// </summary>
    public bool IsLimitReached => this.UpdateLimit > 0 && !(this.counter < this.UpdateLimit);

    /// <summary>
    /// Gets an update interval
    /// </summary>
    public int UpdateInterval
    {
        get => this.interval;
        private set => this.interval = value;
    }

    /// <summary>
    /// Gets or sets an update limit
    /// </summary>
    public int UpdateLimit
    {
        get => this.updateLimit;
        set => this.updateLimit = value;
    }

    /// <summary>
    /// Gets a value indicating whether a full interval has elapsed
    /// </summary>
    /// <returns><c>true</c> if the elapsed ticks equal the update interval; otherwise, <c>false</c>.</returns>
    public bool IsElapsed => this.currentTicks == this.UpdateInterval;

    /// <summary>
    /// Resets an amount of elapsed ticks
    /// </summary>
    /// <remarks>
    /// This method is supposed to be called when an update is actually performed.
    /// </remarks>
    public void Reset()
    {
        // Updates are counted only when a limit is set, so with no limit the counter stays at 0.
        this.currentTicks = 0;
        if (this.UpdateLimit > 0)
        {
            this.counter++;
        }
    }
}
