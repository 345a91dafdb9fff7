/// <summary>
/// Marks the end bay's two TriggerFrontBackEnd objects: EndFront is Front, EndBack is Back.
/// </summary>
public enum TriggerTypeEnd
{
	Front,
	Back
}
