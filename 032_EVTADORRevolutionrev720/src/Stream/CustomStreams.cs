// From 046_EVTADORRevolutionrevcw90v313/src/Stream/CustomStream.cs (its CustomStreams class), namespace renamed: the 720's stream screen keeps its saved formats in it and no rev720 or rev820 part holds it.
using System;
using System.Collections;
using System.Xml.Serialization;

namespace EVTADOR.Revolution.rev720.Stream
{
  #region Class CustomStreams
  /// <summary>
  /// The XML root element is named customStreams, so renaming this attribute breaks reading preset
  /// files that were already saved.
  /// </summary>
  [XmlRoot("customStreams")]
  public class CustomStreams
  {
    /// <summary>
    /// ArrayList is untyped, so XmlArrayItem tells the serializer to write and read each entry as a
    /// userStream element of type UserStream. Any other item type in the list would make
    /// serialization fail.
    /// </summary>
    [XmlArray("UserStreams")]
    [XmlArrayItem("userStream", typeof(UserStream))]
    public ArrayList streamList;
    
    #region Constructors
    /// <summary>
    /// The serializer needs a parameterless constructor. It starts with an empty list so Add and
    /// ToArray work before any load.
    /// </summary>
    public CustomStreams()
    {
      streamList = new ArrayList();
    }

    /// <summary>
    /// Copies only the references of the given list, so later adds or removals on ar do not affect
    /// this collection. A null ar throws.
    /// </summary>
    public CustomStreams(ArrayList ar)
    {
      streamList = new ArrayList(ar);
    }
    #endregion

    /// <summary>
    /// Returns the index the preset was stored at, which is also the index the indexer accepts.
    /// </summary>
    public int Add(UserStream uStream)
    {
      return streamList.Add(uStream);
    }

    public virtual object[] ToArray()
    {
      return streamList.ToArray();
    }

    /// <summary>
    /// Later presets shift down by one, so any index held by the caller goes stale.
    /// </summary>
    public virtual void RemoveAt(int index)
    {
      streamList.RemoveAt(index);
    }

    public UserStream this[int index]
    {
      // The cast throws if an entry is not a UserStream. The only typed adder is Add.
      get{  return (UserStream)streamList[index];  }
    }

  }
  #endregion
}
