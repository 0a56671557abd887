/*
 * Carries a dialog notification key, the text to prefill the find box, and either a selection flag
 * or the open documents, depending on which constructor is used. Fields that a constructor does
 * not set keep their defaults: SelectionEnabled is false and OpenDocuments is null.
 */
using iRiteEditor.Models.Documents;
using System.Collections.Generic;

namespace iRiteEditor.Messages
{
    public class FindAndReplaceMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<string>
    {
        /// <summary>
        /// These have the same values as the matching NotificationMessages keys, so either set can
        /// be compared against Content.
        /// </summary>
        public const string SHOW_FIND_DIALOG = "SHOW_FIND_DIALOG";
        public const string SHOW_FIND_REPLACE_DIALOG = "SHOW_FIND_REPLACE_DIALOG";
        public const string SHOW_FIND_IN_FILES_DIALOG = "SHOW_FIND_IN_FILES_DIALOG";

        public FindAndReplaceMessage(string msg, string defaultFind, bool selectionEnabled)
            : base(msg)
        {
            SelectionEnabled = selectionEnabled;
            DefaultFind = defaultFind;
        }

        public FindAndReplaceMessage(string msg, string defaultFind, IEnumerable<IDocument> openDocuments)
            : base(msg)
        {
            DefaultFind = defaultFind;
            OpenDocuments = openDocuments;
        }

        public FindAndReplaceMessage(string msg, string defaultFind)
            : base(msg)
        {
            DefaultFind = defaultFind;
        }

        public bool SelectionEnabled { get; private set; }
        public string DefaultFind { get; private set; }

        public IEnumerable<IDocument> OpenDocuments { get; private set; }
    }
}
