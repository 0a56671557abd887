namespace EVTADOR.Windows.Wpf.ViewModels
{
    /// <summary>
    /// UIValidationError
    /// </summary>
    public class UIValidationError
    {
        /// <summary>
        /// UIValidationError constructor.
        /// </summary>
        /// <param name="dataItemName">string</param>
        /// <param name="propertyName">string</param>
        /// <param name="errorMessage">string</param>
        public UIValidationError(string dataItemName, string propertyName, string errorMessage)
        {
            DataItemName = dataItemName;
            PropertyName = propertyName;
            ErrorMessage = errorMessage;
        }
        #region Constants, embedded Types

        #endregion

        #region Variables

        #endregion

        #region Delegates, events

        #endregion

        #region Properties

        /// <summary>
        /// DataItemName property
        /// </summary>
        public string DataItemName { get; private set; }
        /// <summary>
        /// ErrorMessage property
        /// </summary>
        public string ErrorMessage { get; private set; }
        /// <summary>
        /// Key property
        /// </summary>
        public string Key
        {
            // Combines item and property, for example "Order:Date". ViewModelBase keys its error
            // list by this value, so a second error for the same pair is ignored until the first
            // is removed.
            get { return string.Format("{0}:{1}", DataItemName, PropertyName); }
        }
        /// <summary>
        /// PropertyName property
        /// </summary>
        public string PropertyName { get; private set; }

        #endregion

        /// <summary>
        /// The ToString method override.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString() {
            // Includes the stored message, unlike UIValidationErrorUserMessages, which shows only
            // the property name.
            return string.Format("DataItem: {0}, PropertyName: {1}, Error: {2}", DataItemName, PropertyName, ErrorMessage);
        }
    }
}
