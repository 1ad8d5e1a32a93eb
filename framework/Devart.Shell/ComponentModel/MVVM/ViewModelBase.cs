using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Devart.ComponentModel.MVVM
{
	/// <summary>
	/// Base of the view models that dialogs and option pages bind to: a property change is told
	/// through INotifyPropertyChanged.
	/// </summary>
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Stores the value and raises the change, then calls changedCallback; a value equal to the
		/// stored one changes nothing. Returns whether the value changed.
		/// </summary>
		protected bool SetPropertyValue<T>(ref T field, T value, Action changedCallback, string propertyName)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			if (changedCallback != null)
			{
				changedCallback();
			}
			return true;
		}

		/// <summary>
		/// The same for a property stored elsewhere: property is the member to write (e.g.
		/// () => this.Options.Size).
		/// </summary>
		protected bool SetPropertyValue<T>(System.Linq.Expressions.Expression<Func<T>> property, T value, Action changedCallback, string propertyName)
		{
			if (EqualityComparer<T>.Default.Equals(property.Compile()(), value))
			{
				return false;
			}
			System.Linq.Expressions.Expression.Lambda<Action>(System.Linq.Expressions.Expression.Assign(property.Body, System.Linq.Expressions.Expression.Constant(value, typeof(T)))).Compile()();
			OnPropertyChanged(propertyName);
			if (changedCallback != null)
			{
				changedCallback();
			}
			return true;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The same as OnPropertyChanged, for a property whose fields were set directly.
		/// </summary>
		protected void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}
	}
}
