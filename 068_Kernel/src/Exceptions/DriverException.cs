using Kernel.Messages;
using System;

namespace Kernel.Exceptions;

/// <summary>
/// Classe que representa uma excecao disparada por um driver
/// </summary>
public class DriverException(RuntimeSource source, string error) : Exception(error)
{
    /// <summary>
    /// Stores the source given to the constructor. The error text becomes the message.
    /// </summary>
    private readonly RuntimeSource driverName = source;

    public RuntimeSource DriverName => driverName;
}//class DriverException
