/*
 * Logging contract with one call per severity; only Error also accepts an exception.
 */
using System;

namespace Elrevan.Infrastructure.Logging
{
    public interface ILogger
    {
        void Debug(String message);
        void Error(String message, Exception e);
        void Error(String message);
        void Info(String message);
        void Warn(String message);
    }
}
