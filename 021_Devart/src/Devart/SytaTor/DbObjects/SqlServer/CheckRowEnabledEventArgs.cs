/*
 * Event data that pairs a row handle, fixed when constructed, with a publicly settable enabled
 * flag.
 */
using System;
using System.Runtime.CompilerServices;
namespace Devart.SytaTor.DbObjects.SqlServer
{
	public class CheckRowEnabledEventArgs : EventArgs
	{
		private bool isRowEnabled;

		private int rowHandle;

		public bool IsRowEnabled
		{
			[CompilerGenerated]
			get
			{return isRowEnabled;}
			[CompilerGenerated]
			set
			{isRowEnabled = value;}
		}

		
		public int RowHandle
		{
			[CompilerGenerated]
			get
			{return this.rowHandle;}
			[CompilerGenerated]
			private set
			{this.rowHandle = value;}
		}

		public CheckRowEnabledEventArgs(int rowHandle)
		{
			// The row starts out enabled, so it stays enabled unless a handler sets the flag to
			// false.
			IsRowEnabled = true;
			RowHandle = rowHandle;
		}
	}
}
