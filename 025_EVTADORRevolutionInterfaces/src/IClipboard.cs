/*
 * Pairs the cut, copy, paste and undo actions with Can properties that callers can check before
 * invoking each one.
 */
namespace EVTADOR.Revolution.Interfaces
{
	public interface IClipboard
	{
		bool CanCut { get; }
		bool CanCopy { get; }
		bool CanPaste { get; }
		bool CanUndo { get; }
		
		void Cut();
		void Copy();
		void Paste();
		void Undo();
	}
}
