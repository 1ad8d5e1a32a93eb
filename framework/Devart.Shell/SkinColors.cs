namespace Devart.Shell
{
	/// <summary>
	/// The skin colours IVisualStyleService.GetColor gives.
	/// </summary>
	public enum SkinColors
	{
		instance_17,
		instance_20,
		instance_22,
		instance_24,
		Common,
		Control,
		Text,
		TextDisabled,
		BorderShadow,
		WindowBackground,
		WindowText,
		WindowWhite,
		WebText,
		Gray,
		Red,
		Blue,
		cOperationCostExtremelyLow,
		cOperationCostLow,
		cOperationCostMedium,
		cOperationCostHigh,
		cOperationCostExtremelyHigh,
		cQpHighlight,

		/// <summary>
		/// Every skin colour: an image drawn in all of them.
		/// </summary>
		All,
		White,
		Green,
		Window,
		PanelText,
		FocusBorderColor,

		/// <summary>
		/// The splitter between panes; the diagram's background and its weak variant (plan diagrams).
		/// </summary>
		ControlSplitter,
		DesignBackground,
		DesignBackgroundWeak,

		/// <summary>
		/// The skin's normal colour (an image drawn as it is).
		/// </summary>
		Normal,

		/// <summary>
		/// The text of what cannot be used (TextDisabled).
		/// </summary>
		GrayTextColor = TextDisabled,
		Disabled = TextDisabled
	}
}
