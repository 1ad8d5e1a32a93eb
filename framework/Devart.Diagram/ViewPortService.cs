using System;

namespace Devart.Diagram
{
	/// <summary>
	/// Moves and scales the view; each change redraws and raises ViewPortChanged.
	/// </summary>
	public class ViewPortService
	{
		public const float MinScale = 0.1f;
		public const float MaxScale = 8f;

		private readonly ViewPort viewPort = new ViewPort();
		private readonly ControllerService controllerService;

		public ViewPortService(ControllerService controllerService)
		{
			this.controllerService = controllerService;
		}

		public ViewPort ViewPort
		{
			get { return viewPort; }
		}

		public event EventHandler ViewPortChanged;

		public void SetScale(float scale)
		{
			viewPort.Scale = Math.Max(MinScale, Math.Min(MaxScale, scale));
			OnChanged();
		}

		public void SetLocation(PointD location)
		{
			viewPort.Location = location;
			OnChanged();
		}

		/// <summary>
		/// Moves the view by a distance in device pixels.
		/// </summary>
		public void Scroll(double dx, double dy)
		{
			SetLocation(new PointD(viewPort.Location.XValue + dx / viewPort.Scale, viewPort.Location.YValue + dy / viewPort.Scale));
		}

		private void OnChanged()
		{
			controllerService.Invalidate();
			ViewPortChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
