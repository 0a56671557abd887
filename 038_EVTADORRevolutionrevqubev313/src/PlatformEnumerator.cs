/*
 * Wraps a Platform so that its text form is the platform name, and walks a Platform array through
 * the non-generic IEnumerator protocol using a cursor that starts before the first element.
 */
namespace EVTADOR.Revolution.revqube.v313 {
    internal class PlatformDisplay {
        private Platform m_platform;
        public PlatformDisplay(Platform platform) {
            m_platform = platform;
        }
        public override string ToString() {
            return m_platform.Name;
        }
        public Platform Platform {
            get { return m_platform; }
        }
    }
    public class PlatformEnumerator : System.Collections.IEnumerator {
        private Platform[] m_array;
        /// <summary>
        /// Position in m_array: -1 before the first MoveNext, and m_array.Length once past the end.
        /// </summary>
        private int Cursor;
        public PlatformEnumerator(Platform[] platformArray) {
            m_array = platformArray;
            Cursor = -1;
        }
        void System.Collections.IEnumerator.Reset() {
            Cursor = -1;
        }
        bool System.Collections.IEnumerator.MoveNext() {
            // The cursor stops at Length, so later calls keep returning false; an empty array
            // gives false on the first call.
            if (Cursor < m_array.Length)
                Cursor++;
            return Cursor != m_array.Length;
        }
        object System.Collections.IEnumerator.Current {
            get {
                // Reading Current before the first MoveNext or after the end throws.
                if (Cursor < 0 || Cursor == m_array.Length)
                    throw new System.InvalidOperationException();
                return m_array[Cursor];
            }
        }
    }
}
