using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace EVTADOR.Windows.Wpf.ViewModels
{
    /// <summary>
    /// ViewModelBase
    /// </summary>
    public abstract class ViewModelBase : IViewModel
    {

        /// <summary>
        /// Holds at most one UI error per item and property pair, keyed by UIValidationError.Key.
        /// </summary>
        private readonly Dictionary<string, UIValidationError> _uiValidationErrors =
            new Dictionary<string, UIValidationError>();

        /// <summary>
        /// Cache of property values by name. Only names stored here are checked by
        /// IDataErrorInfo.Error.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// ViewModelBase constructor.
        /// </summary>
        protected ViewModelBase()
        {
        }

        #region Constants, embedded Types

        #endregion

        #region Variables

        #endregion

        #region Delegates, events

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// RequestClose event
        /// </summary>
        public event Action RequestClose;

        #endregion

        #region Properties

        #region Commands

        #region Close

        /// <summary>
        /// _closeCommand variable
        /// </summary>
        private RelayCommand _closeCommand;

        /// <summary>
        /// CloseCommand property
        /// </summary>
        public RelayCommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand =
                        new RelayCommand(x => Close(), x => CanClose());
                }
                return _closeCommand;
            }
        }

        #endregion

        #endregion

        #region DisplayName

        /// <summary>
        /// DisplayName property
        /// </summary>
        public virtual string DisplayName { get; protected set; }

        #endregion

        #region Error
        /// <summary>
        /// Error property
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                var sb = new StringBuilder();
                // A property that was never read through GetValue or set through SetValue has no
                // entry here, so it is not validated.
                foreach (var propertyName in _values.Keys)
                {
                    var msg = OnValidate(propertyName);
                    if (!String.IsNullOrEmpty(msg))
                    {
                        sb.AppendLine(msg);
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// this property
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get { return OnValidate(propertyName); }
        }

        #endregion

        #region IsValid
        /// <summary>
        /// IsValid property
        /// </summary>
        public virtual bool IsValid
        {
            // Re-runs validation for every cached property on each read.
            get { return String.IsNullOrEmpty(((IDataErrorInfo)this).Error); }
        }

        #endregion

        #region ThrowOnInvalidPropertyName
        /// <summary>
        /// ThrowOnInvalidPropertyName property
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion

        /// <summary>
        /// Gets the value of the UIValidationErrorCount property.  For more information, see the corresponding `Count` property.
        /// </summary>
        /// <value>int</value>
        public virtual int UIValidationErrorCount
        {
            get { return _uiValidationErrors.Count; }
        }

        /// <summary>
        /// Gets the value of the UIValidationErrorUserMessages property.  For more information, see the underlying class property or field.
        /// </summary>
        /// <value>string</value>
        public virtual string UIValidationErrorUserMessages
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, UIValidationError> pair in _uiValidationErrors)
                {
                    // Uses only the property name; the error's own message is not shown here.
                    sb.AppendLine(string.Format("{0} has an invalid entry.", pair.Value.PropertyName));
                }
                return sb.ToString();
            }
        }

        #endregion

        /// <summary>
        /// AddUIValidationError virtual public method.
        /// </summary>
        /// <param name="error">UIValidationError</param>
        public virtual void AddUIValidationError(UIValidationError error)
        {
            // A duplicate key is ignored and raises no change notification.
            if (!_uiValidationErrors.ContainsKey(error.Key))
            {
                _uiValidationErrors.Add(error.Key, error);
                OnPropertyChanged("UIValidationErrorCount");
                OnPropertyChanged("UIValidationErrorUserMessages");
            }
        }

        /// <summary>
        /// Close protected method.
        /// </summary>
        protected virtual void Close()
        {
            // Only raises RequestClose. The view has to subscribe to it and close itself; with no
            // subscriber nothing happens.
            if (RequestClose != null)
            {
                RequestClose();
            }
        }

        /// <summary>
        /// ClearUIValidationErrors virtual public method.
        /// </summary>
        public virtual void ClearUIValidationErrors()
        {
            _uiValidationErrors.Clear();
            OnPropertyChanged("UIValidationErrorCount");
            OnPropertyChanged("UIValidationErrorUserMessages");
        }

        /// <summary>
        /// Dispose public method.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>
        /// CanClose protected method.
        /// </summary>
        /// <returns>bool</returns>
        protected virtual bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Cleanup virtual public method.
        /// </summary>
        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// GetValue protected method.
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="propertyName">string</param>
        /// <returns>T</returns>
        protected virtual T GetValue<T>(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Invalid property name", propertyName);
            }

            object value;
            if (!_values.TryGetValue(propertyName, out value))
            {
                // The first read of an unset property stores default(T), for example 0 for an int,
                // so Error validates it from then on.
                value = default(T);
                _values.Add(propertyName, value);
            }

            // Throws InvalidCastException if the same name was stored with a value of another
            // type.
            return (T)value;
        }

        /// <summary>
        /// GetValue protected method.
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="propertySelector">Expression<Func<T>></param>
        /// <returns>T</returns>
        protected virtual T GetValue<T>(Expression<Func<T>> propertySelector)
        {
            var propertyName = GetPropertyName(propertySelector);

            return GetValue<T>(propertyName);
        }

        /// <summary>
        /// GetPropertyName private method.
        /// </summary>
        /// <param name="expression">LambdaExpression</param>
        /// <returns>string</returns>
        private string GetPropertyName(LambdaExpression expression)
        {
            // Only a plain member access such as () => Name is accepted; any other lambda body
            // throws.
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new InvalidOperationException();
            }

            return memberExpression.Member.Name;
        }

        /// <summary>
        /// GetValidations private method.
        /// </summary>
        /// <param name="property">PropertyInfo</param>
        /// <returns>ValidationAttribute[]</returns>
        private static ValidationAttribute[] GetValidations(PropertyInfo property)
        {
            // Passing true also returns validation attributes inherited from base declarations of
            // the property.
            return (ValidationAttribute[])property.GetCustomAttributes(typeof(ValidationAttribute), true);
        }

        /// <summary>
        /// GetValue private method.
        /// </summary>
        /// <param name="propertyName">string</param>
        /// <returns>object</returns>
        private object GetValue(string propertyName)
        {
            object value;
            // A real property is always read through the type descriptor so its current value is
            // validated; the name is cached on first read so Error checks it from then on.
            PropertyDescriptor p = TypeDescriptor.GetProperties(GetType()).Find(propertyName, false);
            if (p != null)
            {
                value = p.GetValue(this);
                if (!_values.ContainsKey(propertyName))
                {
                    _values.Add(propertyName, value);
                }
            }
            else if (!_values.TryGetValue(propertyName, out value))
            {
                throw new ArgumentException("Invalid property name", propertyName);
            }
            return value;
        }

        /// <summary>
        /// OnDispose virtual protected method.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// OnPropertyChanged protected method.
        /// </summary>
        /// <param name="propertyName">string</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // we use local variable to avoid issues when component goes
            // to a separate thread and we trying to raise propertychange
            var handler = PropertyChanged;
            if (handler != null)
            {
                var arg = new PropertyChangedEventArgs(propertyName);
                handler(this, arg);
            }
        }

        /// <summary>
        /// OnPropertyChanged protected method.
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="propertySelector">Expression<Func<T>></param>
        protected void OnPropertyChanged<T>(Expression<Func<T>> propertySelector)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // The name is only extracted when someone is listening, which skips the expression
                // walk otherwise.
                string propertyName = GetPropertyName(propertySelector);
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// OnValidate protected method.
        /// </summary>
        /// <param name="propertyName">string</param>
        /// <returns>string</returns>
        protected virtual string OnValidate(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Invalid property name", propertyName);
            }

            var result = string.Empty;
            var value = GetValue(propertyName);
            var validationResults = new List<ValidationResult>(1);
            // MemberName tells Validator which property's validation attributes to apply to the
            // value.
            var context = new ValidationContext(this, null, null) { MemberName = propertyName };
            if (!Validator.TryValidateProperty(value, context, validationResults))
            {
                // Only the first failing rule's message is returned.
                result = validationResults.First().ErrorMessage;
            }

            return result;
        }

        /// <summary>
        /// RemoveUIValidationError virtual public method.
        /// </summary>
        /// <param name="error">UIValidationError</param>
        public virtual void RemoveUIValidationError(UIValidationError error)
        {
            // Notifies even when the key was not present.
            _uiValidationErrors.Remove(error.Key);
            OnPropertyChanged("UIValidationErrorCount");
            OnPropertyChanged("UIValidationErrorUserMessages");
        }

        /// <summary>
        /// SetValue protected method.
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="propertySelector">Expression<Func<T>></param>
        /// <param name="value">T</param>
        protected void SetValue<T>(Expression<Func<T>> propertySelector, T value)
        {
            var propertyName = GetPropertyName(propertySelector);
            SetValue(propertyName, value);
        }

        /// <summary>
        /// SetValue protected method.
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <param name="propertyName">string</param>
        /// <param name="value">T</param>
        protected void SetValue<T>(string propertyName, T value)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Invalid property name", propertyName);
            }

            // The indexer overwrites an existing entry, where Add would throw on a repeated name.
            _values[propertyName] = value;

            // Raised on every set, even when the new value equals the old one.
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// VerifyPropertyName public method.
        /// </summary>
        /// <param name="propertyName">string</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // verify that the property name matches a real, 
            // public, instance property on this object
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                // Calls to this method exist only in DEBUG builds because of the Conditional
                // attribute. It throws only when a derived class overrides
                // ThrowOnInvalidPropertyName to return true.
                string msg = "Invalid property name: " + propertyName;

                if (ThrowOnInvalidPropertyName)
                {
                    throw new Exception(msg);
                }
            }
        }
    }
}
