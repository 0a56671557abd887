// From 057_EVTADORRevolutionrev520v314/src/CustomStreams.cs, namespace renamed.
using System.Xml.Serialization;
using System.Collections;

namespace EVTADOR.Revolution.revcounterpart.Stream
{
    /// <summary>
    /// XML serialization root; the public streamList field is written as a UserStreams element with
    /// one userStream child per entry.
    /// </summary>
    [XmlRoot("customStreams")]
    public class CustomStreams
    {
        [XmlArray("UserStreams")]
        [XmlArrayItem("userStream", typeof (UserStream))]
        public ArrayList streamList;


        public CustomStreams()
        {
            streamList = new ArrayList();
        }

        /// <summary>
        /// Copies the given list's references into a new ArrayList, so adding or removing here
        /// leaves the caller's list unchanged.
        /// </summary>
        public CustomStreams(ArrayList ar)
        {
            streamList = new ArrayList(ar);
        }

        /// <summary>
        /// Returns the index of the new entry.
        /// </summary>
        public int Add(UserStream uStream)
        {
            return streamList.Add(uStream);
        }

        public virtual object[] ToArray()
        {
            return streamList.ToArray();
        }

        public virtual void RemoveAt(int index)
        {
            streamList.RemoveAt(index);
        }

        public UserStream this[int index]
        {
            get { return (UserStream) streamList[index]; }
        }
    }
}
