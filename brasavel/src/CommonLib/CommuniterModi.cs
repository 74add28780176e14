using log4net;
using Parser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace CommonLib
{
    /// <summary>
    /// Общие средства загрузчиков: замер времени и памяти действия с записью в журнал,
    /// запуск именованных потоков и задач пула, описание ошибки с исходными данными.
    /// </summary>
    public class CommuniterModi
    {
        private static readonly List<Thread> threads = new List<Thread>();

        /// <summary>
        /// The compiler fills lineNumber and memberName from the call site, so each log line names
        /// the calling method.
        /// </summary>
        public void LogPerformance(Action action, string actionName, log4net.ILog logger, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0,
                                 [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            LogPerformance(() => { action(); return true; }, actionName, logger, lineNumber, memberName);
        }

        /// <summary>
        /// Runs func and returns its result, or default(T) when it throws; the exception's message
        /// and stack trace go to the error log.
        /// </summary>
        public T LogPerformance<T>(Func<T> func, string actionName, log4net.ILog logger, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0,
                                 [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            DateTime start = DateTime.Now;
            Process proc = Process.GetCurrentProcess();
            logger.Info($"Запуск: {actionName}-{lineNumber}-{memberName}  TIME: " + DateTime.Now.ToString());
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                logger.Error($"{actionName}-{lineNumber}-{memberName} {Environment.NewLine} {ex?.Message}. {ex?.StackTrace}");
                return default(T);
            }
            finally
            {
                proc.Refresh();
                var mem = (proc.WorkingSet64 / 1000);
                logger.Info($"Завершение: {actionName}-{lineNumber}-{memberName} TIME: " + (DateTime.Now - start).ToString() + " MEM: " + mem);
            }
        }

        /// <summary>
        /// Запускает фоновый поток с именем threadName; исключение потока пишется в журнал.
        /// </summary>
        public Thread StartThread(Action action, string threadName, ILog logger)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    logger.Error($"{threadName}: {ex.Message}. {ex.StackTrace}");
                }
            });
            thread.Name = threadName;
            thread.IsBackground = true;
            lock (threads)
            {
                threads.RemoveAll(t => !t.IsAlive);
                threads.Add(thread);
            }
            thread.Start();
            return thread;
        }

        public Thread StartThread(ThreadStart threadStart, string threadName, ILog logger)
        {
            return StartThread(new Action(threadStart), threadName, logger);
        }

        /// <summary>
        /// Последний запущенный через StartThread поток с этим именем, или null.
        /// </summary>
        public Thread FindThreadByName(string threadName)
        {
            lock (threads)
            {
                return threads.FindLast(t => t.Name == threadName);
            }
        }

        /// <summary>
        /// Ставит действие в пул потоков; возвращаемое событие взводится по его окончании.
        /// </summary>
        public ManualResetEvent StartThreadPoolTask(Action action, string taskName, ILog logger)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    logger.Error($"{taskName}: {ex.Message}. {ex.StackTrace}");
                }
                finally
                {
                    done.Set();
                }
            });
            return done;
        }

        /// <summary>
        /// Описание ошибки; копия данных записи, в которой она найдена, хранится в Tag.
        /// </summary>
        public ErrorDescription CreateErrorDescription(ErrorDescription.ErrorType type, string message, IEnumerable<ushort> data)
        {
            ErrorDescription error = new ErrorDescription(type, message);
            error.Tag = new List<ushort>(data);
            return error;
        }
    }
}
