using System.Collections.Generic;

namespace iRiteEditor.Messages
{
    /// <summary>
    /// The output lines of a compile, for the output pane.
    /// </summary>
    public class CompileResultMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<IEnumerable<string>>
    {
        public CompileResultMessage(IEnumerable<string> compileResults)
            : base(compileResults)
        {
        }

        public IEnumerable<string> CompileResults
        {
            get { return Content; }
        }
    }
}
