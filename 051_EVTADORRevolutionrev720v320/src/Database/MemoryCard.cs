/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.Database
{
    public class MemoryCard  
    {
        public MemoryCard()
        {
        }
    }
}
