namespace Velreza.Result.Errors;

/// <summary>
/// Error that carries the exception which caused it.
/// </summary>
public sealed record ExceptionError(Exception Exception);
