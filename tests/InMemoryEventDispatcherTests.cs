/*
 * Tests check that the in-memory dispatcher passes the event and token to an async handler,
 * returns a sync handler's result as is, turns a thrown exception into a failed Result holding it,
 * and throws on an already cancelled token.
 */
using Velreza.Events.InMemory;
using Xunit;

namespace Velreza.Events.Tests;

public class InMemoryEventDispatcherTests
{
    private sealed class TestEvent : IDomainEvent;

    /// <summary>
    /// One shared instance, so Assert.Same proves the handler's own Result comes back.
    /// </summary>
    private readonly Result.Result _ok = Result.Result.Success();

    [Fact]
    public async Task AsyncHandlerGetsEventAndTokenAndItsResultComesBack()
    {
        var evt = new TestEvent();
        var token = new CancellationTokenSource().Token;
        // Any mismatch of event or token yields a different Success, failing Assert.Same.
        IEventDispatcher dispatcher = new InMemoryEventDispatcher((e, t) =>
            Task.FromResult(e == evt && t == token ? _ok : Result.Result.Success()));

        Assert.Same(_ok, await dispatcher.DispatchAsync(evt, token));
    }

    [Fact]
    public async Task SyncHandlerResultComesBack() =>
        Assert.Same(_ok, await new InMemoryEventDispatcher(_ => _ok).DispatchAsync(new TestEvent()));

    [Fact]
    public async Task ThrowingHandlerGivesExceptionError()
    {
        var ex = new Exception();
        var result = await new InMemoryEventDispatcher(_ => throw ex).DispatchAsync(new TestEvent());

        Assert.Same(ex, result.Failure.Exception);
    }

    [Fact]
    public Task CancelledTokenThrowsBeforeHandlerRuns() =>
        Assert.ThrowsAsync<OperationCanceledException>(() =>
            new InMemoryEventDispatcher(_ => throw new Exception()).DispatchAsync(new TestEvent(), new CancellationToken(true)));
}
