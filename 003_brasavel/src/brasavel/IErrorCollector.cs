using System.Collections.Generic;
using Parser;

namespace brasavel
{
    /// <summary>
    /// Сборщик ошибок разбора (реализует ErrorCollector).
    /// </summary>
    public interface IErrorCollector
    {
        IReadOnlyList<ErrorDescription> Errors { get; }
        bool HasErrors { get; }
        bool HasCriticalErrors { get; }
        void AddError(ErrorDescription error);
        void AddError(string message, ErrorDescription.ErrorType type = ErrorDescription.ErrorType.Warning, object tag = null);
        void Clear();
        void Merge(IErrorCollector other);
        void SetMaxErrors(int maxCount);
        IReadOnlyList<ErrorDescription> GetErrorsByType(ErrorDescription.ErrorType type);
        string GetSummary();
    }
}
