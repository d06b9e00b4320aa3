/*
 * Write-only property through which a two-string logging callback is injected.
 */
using System;

public interface ILogger{
    Action<string, string> Logger
    {
        set;
    }
}
