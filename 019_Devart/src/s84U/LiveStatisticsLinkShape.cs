/*
 * Draws a diagram link whose dashes appear to crawl along it while live statistics are animating.
 * The first paint that has bend points builds a dash pattern long enough to cover the link. While
 * the state is 1, a timer invalidates the shape every 125 ms, and each repaint shrinks the gap
 * entries of that pattern a little, which shifts the dashes. StartAnimation and StopAnimation
 * switch between the states. Disposing the diagram control also disposes this shape, which
 * releases the timer.
 */
using Devart.Diagram;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace s84U
{
	internal class LiveStatisticsLinkShape : LinkShape, IDisposable
	{
		/// <summary>
		/// WinForms timer, so Tick runs on the UI thread and the repaint it requests happens there.
		/// </summary>
		private Timer animationTimer;

		/// <summary>
		/// Alternating dash and gap lengths in pen-width units. It stays null until the first paint
		/// that has bend points.
		/// </summary>
		private float[] dashPattern;

		/// <summary>
		/// Starts at the enum default 0. 1 means the timer is running, and 2 is set once animation
		/// has stopped.
		/// </summary>
		private I8ns animationState;

		/// <summary>
		/// Amount taken from a gap entry on each animated repaint.
		/// </summary>
		private float dashStep = 0.3f;

		private int dashLength = 1;

		private int gapLength = 1;

		/// <summary>
		/// The handler on the diagram control's Disposed event lets the timer be released even if
		/// nobody calls Dispose directly.
		/// </summary>
		public LiveStatisticsLinkShape(ViewService viewService, Controller controller)
			: base(viewService, controller)
		{
			animationTimer = new Timer();
			animationTimer.Interval = 125;
			animationTimer.Tick += new EventHandler(OnTimerTick);
			((Component)viewService.DrawService.DiagramControl).Disposed += new EventHandler(OnDiagramControlDisposed);
		}

		public I8ns GetAnimationState()
		{
			return animationState;
		}

		private void SetAnimationState(I8ns state)
		{
			animationState = state;
		}

		/// <summary>
		/// Building the pattern has to wait for bend points because GetLinkLength walks them. Later
		/// paints shift the pattern only while the state is 1.
		/// </summary>
		public override void Paint(ICanvas canvas)
		{
			if (dashPattern == null)
			{
				if (base.BendPoints != null)
				{
					BuildDashPattern();
					base.Pen.DashPattern = dashPattern;
					base.Pen.DashCap = DashCap.Round;
				}
			}
			else if (GetAnimationState() == (I8ns)1)
			{
				ShiftDashPattern();
				base.Pen.DashPattern = dashPattern;
			}
			base.Paint(canvas);
		}

		/// <summary>
		/// Removing a newly created delegate still works because delegates with the same target and
		/// method compare equal.
		/// </summary>
		public void Dispose()
		{
			((Component)viewService.DrawService.DiagramControl).Disposed -= new EventHandler(OnDiagramControlDisposed);
			animationTimer.Dispose();
		}

		public void StartAnimation()
		{
			if (GetAnimationState() != (I8ns)1)
			{
				SetAnimationState((I8ns)1);
				animationTimer.Enabled = true;
			}
		}

		/// <summary>
		/// From state 1 this also stops the timer. From state 0 it only changes the state. In both
		/// cases the pen is replaced with the style service's pen for the width rounded to an
		/// integer. A call in state 2 does nothing.
		/// </summary>
		public void StopAnimation()
		{
			if (GetAnimationState() == (I8ns)1)
			{
				animationTimer.Enabled = false;
				SetAnimationState((I8ns)2);
				u8HQ service = ((ServiceProviderBase)viewService).GetService<u8HQ>();
				base.Pen = service.l8H0(Convert.ToInt32(base.Pen.Width));
			}
			else if (GetAnimationState() == (I8ns)0)
			{
				SetAnimationState((I8ns)2);
				u8HQ service2 = ((ServiceProviderBase)viewService).GetService<u8HQ>();
				base.Pen = service2.l8H0(Convert.ToInt32(base.Pen.Width));
			}
		}

		/// <summary>
		/// Entry 1 shrinks until the next step would go negative, then entry 3 shrinks, then both
		/// reset. With a step of 0.3 from 1, entry 1 goes 0.7, 0.4, about 0.1, and then entry 3
		/// does the same. On about the seventh tick both entries return to 1.
		/// </summary>
		private void ShiftDashPattern()
		{
			float firstGap = dashPattern[1];
			float secondGap = dashPattern[3];
			float shiftedFirst = firstGap - dashStep;
			if (shiftedFirst < 0f)
			{
				float shiftedSecond = secondGap - dashStep;
				if (shiftedSecond < 0f)
				{
					dashPattern[1] = dashLength;
					dashPattern[3] = gapLength;
				}
				else
				{
					dashPattern[3] = shiftedSecond;
				}
			}
			else
			{
				dashPattern[1] = shiftedFirst;
			}
		}

		/// <summary>
		/// Adds dash/gap pairs until the pattern exceeds the link length. With width 2 and a length
		/// of 18, each pair is 4 units, so the total reaches 20 after five pairs, giving ten
		/// entries.
		/// </summary>
		private void BuildDashPattern()
		{
			float width = base.Pen.Width;
			System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();
			list.Add(dashLength);
			list.Add(gapLength);
			double linkLength = GetLinkLength();
			float patternLength = (float)dashLength * width + (float)gapLength * width;
			while ((double)patternLength <= linkLength)
			{
				list.Add(dashLength);
				list.Add(gapLength);
				patternLength += (float)dashLength * width + (float)gapLength * width;
			}
			dashPattern = list.ToArray();
		}

		/// <summary>
		/// For each point, this adds the horizontal distance to the first later point that has the
		/// same Y. If no such point exists, it adds the vertical distance to the first later point
		/// that has the same X. For the points (0,0), (10,0), (10,5) it adds 10 and 5, and the
		/// extra dash, gap and 1 give 18.
		/// </summary>
		private double GetLinkLength()
		{
			System.Collections.Generic.List<PointD> points = new System.Collections.Generic.List<PointD>();
			points.Add(base.OutPoint);
			for (int i = 0; i < base.BendPoints.Length; i++)
			{
				points.Add(base.BendPoints[i]);
			}
			points.Add(base.InPoint);
			double length = 0.0;
			for (int j = 0; j < points.Count; j++)
			{
				Dimension y = points[j].Y;
				bool found = false;
				for (int k = j + 1; k < points.Count; k++)
				{
					if (points[k].Y == y)
					{
						length += Math.Abs(points[k].X.Value - points[j].X.Value);
						found = true;
						break;
					}
				}
				if (!found)
				{
					Dimension x = points[j].X;
					for (int l = j + 1; l < points.Count; l++)
					{
						if (points[l].X == x)
						{
							length += Math.Abs(points[l].Y.Value - points[j].Y.Value);
							break;
						}
					}
				}
			}
			return length + (double)dashLength + (double)gapLength + 1.0;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			viewService.DrawService.InvalidateShape(this);
		}

		private void OnDiagramControlDisposed(object sender, EventArgs e)
		{
			Dispose();
		}
	}
}
