/*
 * Shows a vertical stack of read-only query plan diagrams, one per profiler element, so several
 * plans can be compared side by side. The diagrams live in one layout group inside a scroll host,
 * with a 6-pixel splitter between each pair. LayoutDiagrams builds the stack on first use, then
 * only adds diagrams for new elements or removes those whose plan root is gone, and finally labels
 * each diagram with its share of the batch cost. All item changes run between
 * SuspendDiagramsLayout and ResumeDiagramsLayout, and ArrangeDiagramLayout recomputes positions
 * after each change and on resize. Clipboard operations and select-all do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Devart.ComponentModel;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Comparison view that serves as a profiler element view, but offers no clipboard actions;
	/// printing depends on the layout control.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class ProfilerDiagramCompareView : ScalableControl, IProfilerElementView, IClipboardUser
	{
		/// <summary>
		/// Passed on to each diagram created in CreateDiagramItem; the parameterless constructor
		/// leaves it null.
		/// </summary>
		private readonly QueryProfiler.SqlProfilerControl _profilerControl;

		public ProfilerDiagramCompareView()
		{
			this.InitializeComponent();
		}

		internal ProfilerDiagramCompareView(QueryProfiler.SqlProfilerControl profilerControl)
			: this()
		{
			Argument.VerifyNotNull(profilerControl, nameof(profilerControl));
			this._profilerControl = profilerControl;
		}

		public bool CanSelectAll => false;

		public bool CanPrint => _diagramsControl.IsPrintingAvailable;

		public bool CanCopy => false;

		public bool CanCut => false;

		public bool CanPaste => false;

		public void Print()
		{
			// CanPrint reports the same flag, so callers that check it first never reach this
			// throw.
			if (this._diagramsControl.IsPrintingAvailable == false)
				throw new NotSupportedException();

			this._diagramsControl.ShowPrintPreview();
		}

		public void SelectAll()
		{
		}

		public void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
		{
			// This view is filled only through LayoutDiagrams and UpdateDiagrams, not one element
			// at a time.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns the diagram that holds keyboard focus, checking items in layout order; splitters
		/// are skipped by the type checks.
		/// </summary>
		internal bool TryGetDiagram(out PlanProfilerResultControl diagram)
		{
			for (int i = 0; i < _diagramLayout.Items.Count; i++)
			{
				if (!(_diagramLayout.Items[i] is LayoutControlItem item)) continue;
				if (!(item.Control is PlanProfilerResultControl profilerDiagram)) continue;
				if (!profilerDiagram.IsFocused) continue;
				diagram = profilerDiagram;
				return true;
			}

			diagram = null;
			return false;
		}

		public void OnDeactivate()
		{
			// Disposes every hosted control, diagrams included, and empties the group, so the next
			// LayoutDiagrams call takes the first-build path.
			SuspendDiagramsLayout();

			for (int i = 0; i < _diagramLayout.Items.Count; i++)
			{
				if (_diagramLayout.Items[i] is LayoutControlItem item
					&& item.Control != null)
				{
					item.Control.Dispose();
				}
			}

			_diagramLayout.Clear();

			ResumeDiagramsLayout();
		}

		public void Copy()
		{
			throw new NotSupportedException();
		}

		public void Cut()
		{
			throw new NotSupportedException();
		}

		public void Paste()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Answers whether LayoutDiagrams can take these elements: every element must be a diagram
		/// node and there must be at least one. On first build the limit is 100 diagrams; later
		/// each new diagram adds two items (diagram plus splitter), checked against 199 items, that
		/// is 100 diagrams and 99 splitters. Example: 150 items and 25 new elements give 150 + 50 =
		/// 200, so the answer is false. Elements already shown count as zero, so a set with no new
		/// elements is always accepted.
		/// </summary>
		public bool CanLayoutDiagrams(IEnumerable<IQueryProfilerElement> elements)
		{
			bool flag = false;

			foreach (var item in elements)
			{
				if (item.ElementType != ProfilerElementType.DiagramProfilerNode)
				{
					return false;
				}

				flag = true;
			}

			if (!flag)
			{
				return false;
			}

			if (this._diagramLayout.Items.Count == 0)
			{
				const int maxCount = 100;
				return elements.Count() <= maxCount;
			}

			var newElements = GetNewDiagramElements(elements);
			if (newElements.Count() == 0)
			{
				return true;
			}

			if (this._diagramLayout.Items.Count + newElements.Count() * 2 > 199)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Rebinds existing diagrams in place without adding or removing items: the reversed
		/// elements are paired one by one with diagram items in layout order.
		/// </summary>
		public void UpdateDiagrams(IEnumerable<IQueryProfilerElement> elements)
		{
			Argument.VerifyNotNull(elements, nameof(elements));
			elements = elements.Reverse();

			SuspendDiagramsLayout();
			try
			{
				var e = elements.GetEnumerator();
				for (int i = 0; i < this._diagramLayout.Items.Count; i++)
				{
					if (!(this._diagramLayout.Items[i] is LayoutControlItem item)) continue;
					if (!(item.Control is PlanProfilerResultControl profilerDiagram)) continue;
					// Once the elements run out, remaining diagrams are left as they are.
					if (!e.MoveNext()) continue;
					if (!(e.Current.Data is ShowPlanXMLViewModel profilerElement)) continue;
					// The diagram already shows this plan root, so redrawing it would only cost
					// time.
					if (profilerDiagram.LayoutHolder == profilerElement.Root)
						continue;
					profilerDiagram.ShowInfo(null, e.Current, string.Empty);
				}
			}
			finally
			{
				ResumeDiagramsLayout();
			}
		}

		public void LayoutDiagrams(IEnumerable<IQueryProfilerElement> elements)
		{
			Argument.VerifyNotNull(elements, nameof(elements));
			// The 100 limit applies only to the first build; later calls are bounded by
			// CanLayoutDiagrams.
			if (this._diagramLayout.Items.Count == 0)
			{
				const int maxCount = 100; // layout diagram is slow operation, so restrict it
				if (elements.Count() > maxCount)
				{
					throw new ArgumentException($"Cannot show more than {maxCount} diagrams.");
				}
			}
			// The reversed sequence is the top-to-bottom display order, and it is also the order
			// AddDiagramsInExecutionOrder uses to find insertion slots.
			elements = elements.Reverse();

			this._diagramsControl.Hide();
			SuspendDiagramsLayout();
			try
			{
				var newElements = GetNewDiagramElements(elements);
				// Nothing to add, so the only possible change is dropping diagrams whose plan is
				// no longer in the set; cost percentages are recomputed only on the branch that
				// adds diagrams.
				if (newElements.Count() == 0)
				{
					bool removed = RemoveObsoleteDiagramsIfNeeded(elements);
					if (removed)
					{
						ArrangeDiagramLayout();
					}
				}
				else
				{
					List<PlanProfilerResultControl> diagrams;
					if (this._diagramLayout.Items.Count == 0)
					{
						// On first build GetNewDiagramElements returns every element, so the
						// diagrams created here pair up one-to-one with newElements in
						// ShowProfilerInfo.
						diagrams = SetupInitialItems(elements.Count());
					}
					else
					{
						diagrams = AddDiagramsInExecutionOrder(newElements, elements);
					}
					ShowProfilerInfo(newElements, diagrams);
					ArrangeDiagramLayout();
					SetBatchCost(elements);
				}
			}
			finally
			{
				ResumeDiagramsLayout();
			}

			this._diagramsControl.Show();
		}

		/// <summary>
		/// Sums the total cost of each element's plan root, skipping null roots and NaN, then sets
		/// each diagram's percentage as its cost times 100 over that sum. Example: roots costing 2
		/// and 6 give a batch of 8, so the diagrams show 25 and 75. A zero sum leaves all
		/// percentages unchanged.
		/// </summary>
		public void SetBatchCost(IEnumerable<IQueryProfilerElement> elements)
		{
			double batchCost = 0;
			foreach (var item in elements)
			{
				if (item.Data is ShowPlanXMLViewModel historyElement)
				{
					var root = historyElement.Root;
					if (root != null && !double.IsNaN(root.TotalCost))
					{
						batchCost += root.TotalCost;
					}
				}
			}

			if (batchCost > 0)
			{
				for (int i = 0; i < _diagramLayout.Items.Count; i++)
				{
					if (_diagramLayout.Items[i] is LayoutControlItem item
						&& item.Control != null)
					{
						if (item.Control is PlanProfilerResultControl profilerDiagram)
						{
							var itemCost = profilerDiagram.LayoutHolder.TotalCost;
							if (!double.IsNaN(itemCost))
							{
								profilerDiagram.SetCost(itemCost * 100 / batchCost);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike TryGetDiagram, this picks the first diagram that has an active child control, not
		/// one that is itself focused.
		/// </summary>
		internal PlanProfilerResultControl GetActiveDiagram()
		{
			if (this._diagramLayout.Items.Count == 0)
			{
				return null;
			}

			foreach (LayoutControlItem item in this._diagramLayout.Items.OfType<LayoutControlItem>())
			{
				if (item.Control is PlanProfilerResultControl profilerDiagram
					&& profilerDiagram.ActiveControl != null)
				{
					return profilerDiagram;
				}
			}

			return null;
		}

		private void _diagramsScroll_SizeChanged(object sender, EventArgs e)
		{
			// Skips the work while hidden or empty; ArrangeDiagramLayout reads the last item, so
			// it needs at least one.
			if (Visible == false || this._diagramLayout.Items.Count <= 0)
				return;

			SuspendDiagramsLayout();
			try
			{
				this.ArrangeDiagramLayout();
			}
			finally
			{
				ResumeDiagramsLayout();
			}
		}

		/// <summary>
		/// Removes each diagram whose plan root matches no element's root, together with one
		/// neighbouring item, and disposes it. Example with A,S,B,S,C: removing B at index 2 leaves
		/// A,S,S,C, the second RemoveAt(2) drops a splitter to give A,S,C, and i steps back so C at
		/// index 2 is checked next.
		/// </summary>
		private bool RemoveObsoleteDiagramsIfNeeded(IEnumerable<IQueryProfilerElement> elements)
		{
			var isAnyDiagramRemoved = false;
			for (int i = 0; i < this._diagramLayout.Items.Count; i++)
			{
				if (!(this._diagramLayout.Items[i] is LayoutControlItem item)) continue;
				if (item.Control == null)
					continue;
				if (!(item.Control is PlanProfilerResultControl profilerDiagram)) continue;
				// count diagram which exists in elements.
				// so if no such exists, we can remove it.
				bool removeIt = true;
				{
					foreach (var element in elements)
					{
						if (!(element.Data is ShowPlanXMLViewModel historyElement)) continue;
						if (historyElement.Root == profilerDiagram.LayoutHolder)
						{
							removeIt = false;
							break;
						}
					}
				}

				if (!removeIt)
					continue;

				// If the removed diagram was last, the neighbour to drop is the item before it, so
				// the index moves back one.
				this._diagramLayout.Items.RemoveAt(i);
				// the spacer item will be deleted.
				if (i == this._diagramLayout.Items.Count)
				{
					--i;
				}

				this._diagramLayout.Items.RemoveAt(i);
				profilerDiagram.Dispose();
				// Steps back so the item that slid into this slot is not skipped by the loop's
				// increment.
				--i;
				isAnyDiagramRemoved = true;
			}
			return isAnyDiagramRemoved;
		}

		/// <summary>
		/// Ends init and layout in the reverse order of SuspendDiagramsLayout, so every BeginInit
		/// and SuspendLayout is closed innermost first.
		/// </summary>
		private void ResumeDiagramsLayout()
		{
			this._diagramLayout.EndInit();
			this._diagramsControl.EndInit();
			this._diagramsControl.ResumeLayout();
			this._diagramsScroll.ResumeLayout();
			this.ResumeLayout();
		}

		private void SuspendDiagramsLayout()
		{
			SuspendLayout();
			_diagramsScroll.SuspendLayout();
			_diagramsControl.SuspendLayout();
			_diagramsControl.BeginInit();
			_diagramLayout.BeginInit();
		}

		/// <summary>
		/// Stacks items from the top in collection order. If the summed height fits the visible
		/// area, each diagram gets its RequiredSize; if not, the layout grows to the summed height
		/// and each diagram is capped at half the visible height rounded to the nearest multiple of
		/// 133 (minimum diagram height). Example: visible 600 gives 300, remainder 34 is below 66
		/// so the cap is 266; visible 500 gives 250, remainder 117 rounds up to 266.
		/// </summary>
		private void ArrangeDiagramLayout()
		{
			int requiredHeight = CalculateHeight();
			var visibleSize = this._diagramsScroll.ClientSize;
			var location = Point.Empty;
			var idx = ((_diagramLayout.Items.Count - 1));

			if (requiredHeight > visibleSize.Height)
			{
				this._diagramsControl.Size = new Size(visibleSize.Width, requiredHeight);
				int maxForDiag = visibleSize.Height;
				if (maxForDiag > 133)
				{
					maxForDiag /= 2;
					int reminingHeight = maxForDiag % 133;
					if (reminingHeight < 66)
						maxForDiag -= reminingHeight;
					else
						maxForDiag = (maxForDiag - reminingHeight) + 133;
				}
				// The last item is excluded here and placed below, taking all height left in the
				// layout control.
				for (int i = 0; i < (idx); i++)
				{
					if (!(this._diagramLayout.Items[i] is LayoutControlItem item)) continue;
					if (!(item.Control is PlanProfilerResultControl diagram))
					{
						// sizer
						item.Location = location;
						location.Offset(0, 6);
						continue;
					}
					int sizeToUse = maxForDiag;
					if (diagram.RequiredSize < maxForDiag)
						sizeToUse = diagram.RequiredSize;
					item.BeginInit();
					item.Location = location;
					item.Size = new Size(visibleSize.Width, sizeToUse);
					item.EndInit();
					location.Offset(0, sizeToUse);
				}
			}
			else
			{
				requiredHeight = visibleSize.Height;
				// One pixel short of the visible height, which keeps the layout within the scroll
				// host's client area.
				this._diagramsControl.Size = new Size(visibleSize.Width, requiredHeight - 1);
				for (int i = 0; i < (idx); i++)
				{
					if (!(this._diagramLayout.Items[i] is LayoutControlItem item)) continue;
					if (item.Control == null)
					{// resizer
						item.Location = location;
						location.Offset(0, 6);
						continue;
					}

					if (!(item.Control is PlanProfilerResultControl diagram)) continue;
					item.BeginInit();
					item.Location = location;
					item.Size = new Size(visibleSize.Width, diagram.RequiredSize);
					item.EndInit();
					location.Offset(0, diagram.RequiredSize);
				}
			}
			LayoutControlItem spacerItem = _diagramLayout.Items[idx] as LayoutControlItem;
			spacerItem.BeginInit();
			spacerItem.Location = location;
			// Height is the layout height minus the space the items above already use.
			spacerItem.Size = new Size(visibleSize.Width, _diagramsControl.Height - location.Y);
			spacerItem.EndInit();
		}

		/// <summary>
		/// Pairs elements and diagrams by position; elements beyond the last diagram are ignored.
		/// </summary>
		private static void ShowProfilerInfo(IEnumerable<IQueryProfilerElement> elements, List<PlanProfilerResultControl> diagrams)
		{
			var e = elements.GetEnumerator();
			var d = diagrams.GetEnumerator();
			while (e.MoveNext())
			{
				if (d.MoveNext())
				{
					PlanProfilerResultControl diagnosticDiagram = d.Current;
					diagnosticDiagram.ShowInfo(null, e.Current, string.Empty);
				}
			}
			e.Dispose();
			d.Dispose();
		}

		/// <summary>
		/// Adds one pixel per item on top of each diagram's RequiredSize or each other item's
		/// current height.
		/// </summary>
		private int CalculateHeight()
		{
			int height = 0;

			foreach (object item1 in this._diagramLayout.Items)
			{
				if (!(item1 is LayoutControlItem item)) continue;
				if (!(item.Control is PlanProfilerResultControl diagram))
				{
					height += item.Height;
				}
				else
				{
					height += diagram.RequiredSize;
				}
				++height;
			}
			return height;
		}

		/// <summary>
		/// With an empty layout every element counts as new. Otherwise an element is new when its
		/// plan root matches no diagram's LayoutHolder; an element whose Data is not a plan model
		/// never matches, so it is always returned.
		/// </summary>
		private IEnumerable<IQueryProfilerElement> GetNewDiagramElements(IEnumerable<IQueryProfilerElement> elements)
		{
			if (_diagramLayout.Items.Count == 0)
			{
				return elements;
			}

			List<IQueryProfilerElement> result = new List<IQueryProfilerElement>();

			foreach (var item in elements)
			{
				bool exist = false;
				for (int i = 0; i < this._diagramLayout.Items.Count; i++)
				{
					if (!(this._diagramLayout.Items[i] is LayoutControlItem layoutControlItem)) continue;
					if (layoutControlItem.Control == null)
						continue;
					if (!(layoutControlItem.Control is PlanProfilerResultControl layoutHolder)) continue;
					if (!(item.Data is ShowPlanXMLViewModel profilerElement)) continue;
					if (profilerElement.Root != layoutHolder.LayoutHolder) continue;
					exist = true;
					break;
				}

				if (!exist)
				{
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Detaches all items, inserts a diagram and splitter for each new element at twice its
		/// position in the display order, then re-adds everything. Example: order A,B,C with items
		/// A,S,C and new B gives index 2, so B and a splitter are inserted there, giving A,S,B,S,C.
		/// Slots past the end append a splitter then the diagram.
		/// </summary>
		private List<PlanProfilerResultControl> AddDiagramsInExecutionOrder(IEnumerable<IQueryProfilerElement> newElements, IEnumerable<IQueryProfilerElement> orders)
		{
			var result = new List<PlanProfilerResultControl>();
			var items = new List<BaseLayoutItem>();

			for (int i = 0; i < this._diagramLayout.Items.Count; i++)
			{
				var item = this._diagramLayout.Items[i];
				item.Location = Point.Empty;
				items.Add(item);
			}
			this._diagramLayout.Clear();

			foreach (var newItem in newElements)
			{
				bool alreadyExist = false;
				int layoutInsertIdx = -2;
				foreach (var order in orders)
				{
					layoutInsertIdx += 2;
					if (order == newItem)
					{
						alreadyExist = true;
						break;
					}
				}

				if (layoutInsertIdx >= 0)
				{
					PlanProfilerResultControl diag;
					if (layoutInsertIdx < items.Count)
					{
						items.Insert(layoutInsertIdx, CreateDiagramItem(out diag));
						items.Insert(layoutInsertIdx + 1, CreateResizer());
					}
					else
					{
						items.Add(CreateResizer());
						items.Add(CreateDiagramItem(out diag));
					}
					result.Add(diag);
				}
			}

			AddRangeToDiagramLayoutItems(items);

			return result;
		}

		/// <summary>
		/// Creates count diagrams and puts a splitter between each pair, so n diagrams give 2n-1
		/// items.
		/// </summary>
		private List<PlanProfilerResultControl> SetupInitialItems(int count)
		{
			List<BaseLayoutItem> items = new List<BaseLayoutItem>();
			List<PlanProfilerResultControl> result = new List<PlanProfilerResultControl>();
			for (int i = 0; i < count; i++)
			{
				PlanProfilerResultControl diag;
				LayoutControlItem item = CreateDiagramItem(out diag);
				items.Add(item);
				result.Add(diag);
			}

			// The list grows as splitters are inserted, so stepping by 2 always lands just after a
			// diagram; for 3 diagrams inserts happen at 1 and 3.
			for (int i = 1; i < items.Count; i += 2)
			{
				items.Insert(i, CreateResizer());
			}

			AddRangeToDiagramLayoutItems(items);
			return result;
		}

		private void AddRangeToDiagramLayoutItems(List<BaseLayoutItem> baseLayoutItems)
		{
			this._diagramLayout.Items.AddRange(baseLayoutItems.ToArray());
		}

		/// <summary>
		/// 133 is the diagram's minimum height, the same unit ArrangeDiagramLayout rounds its cap
		/// to; the diagram is read-only.
		/// </summary>
		private LayoutControlItem CreateDiagramItem(out PlanProfilerResultControl diagram)
		{
			var diagramItem = new LayoutControlItem();
			diagramItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
			diagramItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);

			diagramItem.BeginInit();
			diagramItem.MinSize = new Size(100, 133);
			diagramItem.Size = new Size(ClientSize.Width, 133);
			diagramItem.SizeConstraintsType = SizeConstraintsType.Custom;
			diagramItem.TextVisible = false;

			diagram = new PlanProfilerResultControl(_profilerControl);
			diagram.MakeReadOnly(true);
			diagramItem.Control = diagram;

			diagramItem.EndInit();
			return diagramItem;
		}

		/// <summary>
		/// 6 pixels tall, the step ArrangeDiagramLayout uses for each splitter; dragging resizes
		/// all sibling items.
		/// </summary>
		private SplitterItem CreateResizer()
		{
			var splitterItem = new SplitterItem();
			splitterItem.BeginInit();
			splitterItem.AllowHotTrack = true;
			splitterItem.ResizeMode = SplitterItemResizeMode.AllSiblings;
			splitterItem.Size = new Size(ClientSize.Width, 6);
			splitterItem.EndInit();

			return splitterItem;
		}

		/// <summary>
		/// Nests the layout group as the layout control's root inside a scroll host docked to fill
		/// this control, and hooks resizing to rearrange the diagrams.
		/// </summary>
		private void InitializeComponent()
		{
			this._diagramsControl = new LayoutControl();
			this._diagramLayout = new LayoutControlGroup();
			this._diagramsScroll = new XtraScrollableControl();
			((System.ComponentModel.ISupportInitialize) this._diagramsControl).BeginInit();
			this._diagramsControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this._diagramLayout).BeginInit();
			this._diagramsScroll.SuspendLayout();
			this.SuspendLayout();

			this._diagramsControl.Anchor |= AnchorStyles.Right;
			this._diagramsControl.AllowCustomization = false;
			this._diagramsControl.Root = _diagramLayout;
			this._diagramsControl.Padding = new Padding(0);
			this._diagramsControl.Margin = new Padding(0);
			this._diagramsControl.TabIndex = 0;

			this._diagramLayout.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Vertical;
			this._diagramLayout.GroupBordersVisible = false;
			this._diagramLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
			this._diagramLayout.ShowInCustomizationForm = false;
			this._diagramLayout.TextVisible = false;

			this._diagramsScroll.AlwaysScrollActiveControlIntoView = false;
			this._diagramsScroll.BackColor = Color.Transparent;
			this._diagramsScroll.Controls.Add(this._diagramsControl);
			this._diagramsScroll.Dock = DockStyle.Fill;
			this._diagramsScroll.ScrollBarSmallChange = 10;
			this._diagramsScroll.TabIndex = 0;

			this.Controls.Add(this._diagramsScroll);
			this.SizeChanged += new System.EventHandler(this._diagramsScroll_SizeChanged);
			this.MinimumSize = new Size(200, 100);
			this.Name = "DiagramCompareControl";
			((System.ComponentModel.ISupportInitialize) this._diagramsControl).EndInit();
			this._diagramsControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) this._diagramLayout).EndInit();
			this._diagramsScroll.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (_diagramComponents != null))
			{
				_diagramComponents.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer _diagramComponents;
		private LayoutControl _diagramsControl;
		/// <summary>
		/// Root group whose Items list holds the diagram and splitter items in display order; every
		/// method here indexes into it.
		/// </summary>
		private LayoutControlGroup _diagramLayout;
		private XtraScrollableControl _diagramsScroll;
	}
}
