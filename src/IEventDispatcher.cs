namespace Velreza.Events;

/// <summary>
/// Dispatches a domain event and gives back the handler's result.
/// </summary>
public interface IEventDispatcher
{
    Task<Result.Result> DispatchAsync(IDomainEvent domainEvent, CancellationToken cancellationToken = default);
}
