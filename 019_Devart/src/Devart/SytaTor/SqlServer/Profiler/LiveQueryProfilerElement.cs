/*
 * Holds a pair of profiler elements under the live element type: the element currently shown and
 * the one that follows it.
 */
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.QueryProfiler;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal class LiveQueryProfilerElement : ProfilerElement, ILiveQueryProfilerElement, IQueryProfilerElement
	{
    #region Constructors

    public LiveQueryProfilerElement(IQueryProfilerElement liveElement, IQueryProfilerElement nextElement)
      : base(ProfilerElementType.LiveElement)
		{
      // With no live element, the next element takes its place as the live one and NextElement
      // stays null.
      if (liveElement == null)
        LiveElement = nextElement;
      else 
      {
        LiveElement = liveElement;
        NextElement = nextElement;
      }
		}

    #endregion

    #region ILiveQueryProfilerElement Members

    public IQueryProfilerElement LiveElement { get; private set; }
    public IQueryProfilerElement NextElement { get; private set; }

    #endregion
	}
}
