using System;

namespace Kernel.Exceptions;

/// <summary>
/// Exceção lançada quando não está instalado
/// </summary>
public class PINotInstalledException : Exception;//class PINotInstalledException
