/*
 * Collects parse diagnostics in one list guarded by a single lock, so adding, querying, clearing,
 * trimming and summarising each see the list in a consistent state. The string overload and Merge
 * both pass through AddError(ErrorDescription), which stamps the time and enforces the cap in
 * _maxErrors. Queries count or filter entries by their ErrorType, and SetMaxErrors changes the cap
 * later and trims the list at once.
 */
using System.Collections.Generic;
using System.Linq;
using Parser;

namespace brasavel
{
    public class ErrorCollector : IErrorCollector
    {
        private readonly List<ErrorDescription> _errors = new List<ErrorDescription>();
        private readonly object _lock = new object();
        /// <summary>
        /// The constructor accepts any value here; only SetMaxErrors rejects values below 1.
        /// </summary>
        private int _maxErrors = 10000;
        private bool _limitWarned;

        public ErrorCollector(int maxErrors = 10000)
        {
            _maxErrors = maxErrors;
        }

        public void AddError(ErrorDescription error)
        {
            if (error == null) return;

            lock (_lock)
            {
                // Once full, the incoming entry is dropped; the first time the cap is reached the
                // oldest entry is removed and a warning appended, so the count stays at the cap,
                // e.g. cap 3 with [a,b,c] plus d gives [b,c,W] and d is lost.
                if (_errors.Count >= _maxErrors)
                {
                    if (_errors.Count == _maxErrors && !_limitWarned)
                    {
                        _limitWarned = true;
                        // Заменяем самую старую ошибку на предупреждение
                        _errors.RemoveAt(0);

                        _errors.Add(new ErrorDescription(
                            ErrorDescription.ErrorType.Warning,
                            $"Превышен лимит ошибок. Добавлено {_maxErrors}+ ошибок."));
                    }
                    return;
                }

                // The time is written onto the caller's object, so an entry added again (as Merge
                // does) gets a new timestamp.
                error.DateTime = System.DateTime.Now;
                _errors.Add(error);
                _limitWarned = false;
            }
        }

        public void AddError(string message,
            ErrorDescription.ErrorType type = ErrorDescription.ErrorType.Warning,
            object tag = null)
        {
            // Null, empty or whitespace-only messages are ignored without any entry being added.
            if (string.IsNullOrWhiteSpace(message)) return;

            var error = new ErrorDescription(type, message)
            {
                Tag = tag
            };

            AddError(error);
        }

        public bool HasCriticalErrors
        {
            get
            {
                lock (_lock)
                {
                    return _errors.Any(e => e.TError == ErrorDescription.ErrorType.Error);
                }
            }
        }

        public bool HasErrors
        {
            get
            {
                lock (_lock) return _errors.Count > 0;
            }
        }

        public IReadOnlyList<ErrorDescription> Errors
        {
            get
            {
                // ToList copies the list under the lock, so the returned view is a snapshot.
                lock (_lock) return _errors.ToList().AsReadOnly();
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _errors.Clear();
            }
        }

        public void Merge(IErrorCollector other)
        {
            if (other == null) return;

            // Получаем список ошибок из другого коллектора
            var otherErrors = other.Errors;

            // Копируем каждую ошибку
            foreach (var error in otherErrors)
            {
                // Each entry goes through the cap check and is re-stamped with the current time.
                AddError(error);
            }
        }

        public void SetMaxErrors(int maxCount)
        {
            if (maxCount <= 0)
                throw new System.ArgumentOutOfRangeException(nameof(maxCount));

            lock (_lock)
            {
                _maxErrors = maxCount;

                // Если текущее количество ошибок больше нового лимита - обрезаем
                if (_errors.Count > _maxErrors)
                {
                    // Keeps the oldest maxCount entries and drops the newest, e.g. five entries
                    // with a new limit of 3 lose indices 3 and 4.
                    _errors.RemoveRange(_maxErrors, _errors.Count - _maxErrors);
                }
            }
        }

        public IReadOnlyList<ErrorDescription> GetErrorsByType(ErrorDescription.ErrorType type)
        {
            lock (_lock)
            {
                // ToList copies the matches, so this result is a snapshot unlike Errors.
                return _errors.Where(e => e.TError == type).ToList().AsReadOnly();
            }
        }

        public string GetSummary()
        {
            lock (_lock)
            {
                // Three separate passes over the list; entries of any other type appear only in
                // the total.
                int critical = _errors.Count(e => e.TError == ErrorDescription.ErrorType.Error);
                int warnings = _errors.Count(e => e.TError == ErrorDescription.ErrorType.Warning);
                int info = _errors.Count(e => e.TError == ErrorDescription.ErrorType.Message);

                return $"Ошибки: {critical} критических, {warnings} предупреждений, {info} сообщений (всего {_errors.Count})";
            }
        }
    }
}
