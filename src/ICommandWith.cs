using System;

/// <summary>
/// A command that accepts a parameter.
/// </summary>
/// <typeparam name="T">The type of parameter passed to each Execute and CanExecute call.</typeparam>
[Obsolete("Due to AOT issues this has been deprecated.")]
public interface ICommandWith<T> : ICommand, IParameterCommand
{
    /// <summary>
    /// The parameter passed to each Execute and CanExecute call.
    /// </summary>
    new T Parameter { get; set; }

    /// <summary>
    /// The typed Parameter hides IParameterCommand's object Parameter, so an implementer must
    /// provide both, one of them explicitly.
    /// </summary>
    void Execute(T parameter);
    bool CanExecute(T parameter);
}

[Obsolete("Due to AOT issues this has been deprecated.")]

public interface IParameterCommand : ICommand
{
    object Parameter { get; set; }
}
