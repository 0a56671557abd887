// From 064_EVTADORRevolutionrev1280v308/src/Stream/Stream.cs (097's Stream/Stream.cs), namespace renamed; only CustomStreams, which the stream screen saves its custom formats in.
using System.Collections;
using System.Xml.Serialization;

namespace EVTADOR.Revolution.rev820.v314.Stream
{
    /// <summary>
    /// Serialized by XmlSerializer as a customStreams root element whose UserStreams array holds
    /// one userStream element per entry.
    /// </summary>
    [XmlRoot("customStreams")]
    public class CustomStreams
    {
        /// <summary>
        /// A non-generic list, so the XmlArrayItem type is what lets the serializer read entries
        /// back as UserStream; the indexer below casts each entry to UserStream.
        /// </summary>
        [XmlArray("UserStreams"), XmlArrayItem("userStream", typeof(UserStream))]
        public ArrayList StreamList;
	    
        public CustomStreams()
	    {
		    StreamList = new ArrayList();
	    }
	    
        /// <summary>
        /// Copies the given list's entries into a new ArrayList, so later adds or removes here
        /// leave the caller's list unchanged.
        /// </summary>
        public CustomStreams(ArrayList ar)
	    {
		    StreamList = new ArrayList(ar);
	    }
	
        public int Add(UserStream uStream)
	    {
		    return StreamList.Add(uStream);
	    }
	
        public virtual object[] ToArray()
	    {
		    return StreamList.ToArray();
	    }
	
        public virtual void RemoveAt(int index)
	    {
            StreamList.RemoveAt(index);
        }
	
	    public UserStream this[int index]
	    {
		    get 
		    { 
			    return (UserStream)StreamList[index];
		    }
	    }
    }
}
