using System.Collections.Generic;
using Parser;

namespace brasavel
{
    /// <summary>
    /// Сборщик ошибок разбора (реализует ErrorCollector); ErrorCollector.Merge читает ошибки
    /// другого сборщика.
    /// </summary>
    public interface IErrorCollector
    {
        IReadOnlyList<ErrorDescription> Errors { get; }
    }
}
