using Velreza.Result.Errors;

namespace Velreza.Result;

/// <summary>
/// Outcome of an operation: success, or the error that stopped it.
/// </summary>
public sealed class Result
{
    private Result(ExceptionError? failure) => Failure = failure;

    public bool IsSuccess => Failure is null;

    public ExceptionError? Failure { get; }

    public static Result Success() => new(null);

    public static Result Error(ExceptionError error)
    {
        ArgumentNullException.ThrowIfNull(error);
        return new(error);
    }
}
