/*
 * Validation attribute that fails a field or property whose collection holds fewer elements than
 * the minimum given at construction.
 */
namespace EVTADOR.DataAnnotations
{
    using System;
    using System.Collections;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.InteropServices;

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false), ComVisible(true)]
    public class MinimumCollectionSizeAttribute : ValidationAttribute
    {
        readonly int _minimumSize;

        public MinimumCollectionSizeAttribute(int minimumSize)
        {
            _minimumSize = minimumSize;
        }
        
        /// <summary>
        /// Ignores any ErrorMessage set on the attribute and always builds text such as "Tags
        /// requires at least 2 element(s)."
        /// </summary>
        public override string FormatErrorMessage(string name)
        {
            return string.Format("{0} requires at least {1} element(s).", name, _minimumSize);
        }
        
        /// <summary>
        /// Null and any value that is not an ICollection pass; with a minimum of 2, a one-element
        /// list fails, while a string passes because string does not implement ICollection.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value == null)
                return true;
                
            var collection = value as ICollection;

            if (collection == null)
                return true;
            
            return (collection.Count >= _minimumSize);
        }
    }
}
