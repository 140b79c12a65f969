namespace Velreza.Events;

/// <summary>
/// Marker for an event that a dispatcher hands to its handler.
/// </summary>
public interface IDomainEvent;
