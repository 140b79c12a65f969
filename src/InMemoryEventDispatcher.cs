namespace Velreza.Events.InMemory;

/// <summary>
/// In-process event dispatcher. Invokes the supplied handler
/// for each event without any real transport.
/// </summary>
public sealed class InMemoryEventDispatcher : IEventDispatcher
{
    private readonly Func<IDomainEvent, CancellationToken, Task<Result.Result>> _dispatch;

    /// <summary>
    /// Async handler that receives the caller's cancellation token.
    /// </summary>
    public InMemoryEventDispatcher(Func<IDomainEvent, CancellationToken, Task<Result.Result>> handler)
    {
        ArgumentNullException.ThrowIfNull(handler);
        _dispatch = handler;
    }

    /// <summary>
    /// Sync convenience overload; the handler's result is wrapped in a completed task.
    /// </summary>
    public InMemoryEventDispatcher(Func<IDomainEvent, Result.Result> handler)
    {
        ArgumentNullException.ThrowIfNull(handler);
        // The sync handler never sees the token, and its exceptions are thrown synchronously, so
        // DispatchAsync turns them into error results.
        _dispatch = (evt, _) => Task.FromResult(handler(evt));
    }

    public Task<Result.Result> DispatchAsync(IDomainEvent domainEvent, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(domainEvent);
        // A token already cancelled throws before the handler runs.
        cancellationToken.ThrowIfCancellationRequested();

        try
        {
            // Only exceptions thrown before the handler returns its task are caught here; a fault
            // inside the returned task reaches the caller through that task unchanged.
            return _dispatch(domainEvent, cancellationToken);
        }
        catch (OperationCanceledException)
        {
            throw; // let cancellation propagate
        }
        catch (Exception ex)
        {
            return Task.FromResult(Result.Result.Error(new Result.Errors.ExceptionError(ex)));
        }
    }
}
