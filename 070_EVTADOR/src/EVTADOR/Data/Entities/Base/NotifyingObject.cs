using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace EVTADOR.Data.Entities.Base
{
	/// <summary>
	/// Base of the entities and settings: property values are kept by name, every set raises
	/// PropertyChanged, and IsValid checks the DataAnnotations validation attributes of the
	/// properties, as the view models do.
	/// </summary>
	[Serializable]
	public abstract class NotifyingObject : INotifyPropertyChanged, IIsValid
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs every validation attribute of every property on each read.
		/// </summary>
		public virtual bool IsValid
		{
			get { return Validator.TryValidateObject(this, new ValidationContext(this, null, null), null, true); }
		}

		/// <summary>
		/// An unset property reads as default(T).
		/// </summary>
		protected T GetValue<T>(Expression<Func<T>> propertySelector)
		{
			object value;
			return _values.TryGetValue(GetPropertyName(propertySelector), out value) ? (T)value : default(T);
		}

		/// <summary>
		/// Stores the value and raises PropertyChanged, even when the value is unchanged.
		/// </summary>
		protected void SetValue<T>(Expression<Func<T>> propertySelector, T value)
		{
			var propertyName = GetPropertyName(propertySelector);
			_values[propertyName] = value;
			OnPropertyChanged(propertyName);
		}

		protected void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static string GetPropertyName(LambdaExpression expression)
		{
			// Only a plain member access such as () => Name is accepted.
			var memberExpression = expression.Body as MemberExpression;
			if (memberExpression == null)
			{
				throw new InvalidOperationException();
			}

			return memberExpression.Member.Name;
		}
	}
}
