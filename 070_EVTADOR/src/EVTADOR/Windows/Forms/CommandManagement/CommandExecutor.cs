/*
 * Base for adapters that bind UI items to Command objects: it maps each item to its command and
 * leaves enabling and checking to subclasses.
 */
namespace EVTADOR.Windows.Forms.CommandManagement
{
    using System.Collections;
    using System.Windows.Forms;

    public abstract class CommandExecutor
    {
        /// <summary>
        /// Hashtable.Add throws on a repeated item, so each item binds to one command; looking up
        /// an unbound item returns null.
        /// </summary>
        protected Hashtable hashInstances = new Hashtable();

        public virtual void InstanceAdded(object item, Command cmd)
        {
            this.hashInstances.Add(item, cmd);
        }

        protected Command GetCommandForInstance(object item)
        {
            return (this.hashInstances[item] as Command);
        }
        
        public abstract void Enable(object item, bool bEnable);
        public abstract void Check(object item, bool bCheck);
    }
}
