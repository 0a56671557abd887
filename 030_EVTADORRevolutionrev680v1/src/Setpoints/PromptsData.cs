namespace EVTADOR.Revolution.rev680.v1.Setpoints
{
    /// <summary>
    /// The prompts section. The 680 template has no prompts dataset: the Indicator keeps its
    /// Prompts property null and nothing in this module reads it; the type names that property.
    /// </summary>
    public sealed class PromptsData
    {
    }
}
