using System;
using System.Collections.Generic;
using System.ComponentModel;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    public enum QueryResult
    {
        Success,
        Failed,
        Cancelled
    }

    /// <summary>The events of one answer to a historic query.</summary>
    public interface IEventsPresenter<T>
    {
        IEnumerable<T> Events { get; }
    }

    /// <summary>What RunBackgroundQuery needs of a query, whatever its events.</summary>
    public abstract class LoggerQueryResult
    {
        public BackgroundWorker BackgroundWorker { get; set; }

        public QueryResult Result { get; protected set; }

        public string ErrorMessage { get; protected set; }

        public abstract int EventTableCount { get; }

        /// <summary>Runs the query on the BackgroundWorker's thread.</summary>
        public abstract void DoQuery();
    }

    /// <summary>
    /// A historic query over a time range, asked of the logger one chunk at a time so that the
    /// progress can be shown and the query cancelled between chunks.
    /// </summary>
    public class LoggerQuery<T> : LoggerQueryResult
    {
        private static readonly TimeSpan ChunkLength = TimeSpan.FromHours(1);

        private readonly DateTime _startTime;
        private readonly DateTime _endTime;
        private readonly Func<PortableDateTime, PortableDateTime, IEventsPresenter<T>> _query;
        private readonly Func<PortableDateTime, PortableDateTime, IEventsPresenter<T>> _fallbackQuery;

        /// <param name="fallbackQuery">The older form of the call, tried for a chunk when query throws.</param>
        public LoggerQuery(DateTime startTime, DateTime endTime,
            Func<PortableDateTime, PortableDateTime, IEventsPresenter<T>> query,
            Func<PortableDateTime, PortableDateTime, IEventsPresenter<T>> fallbackQuery)
        {
            _startTime = startTime;
            _endTime = endTime;
            _query = query;
            _fallbackQuery = fallbackQuery;
            EventTable = new List<T>();
        }

        public List<T> EventTable { get; private set; }

        public override int EventTableCount
        {
            get { return EventTable.Count; }
        }

        public override void DoQuery()
        {
            EventTable.Clear();
            var chunkStart = _startTime;
            // A range shorter than a chunk (or empty) is asked in one call.
            do
            {
                if (BackgroundWorker != null && BackgroundWorker.CancellationPending)
                {
                    Result = QueryResult.Cancelled;
                    ErrorMessage = "The query was cancelled.";
                    return;
                }
                var chunkEnd = _endTime - chunkStart > ChunkLength ? chunkStart + ChunkLength : _endTime;
                var start = new PortableDateTime(chunkStart);
                var end = new PortableDateTime(chunkEnd);
                IEventsPresenter<T> answer;
                try
                {
                    try
                    {
                        answer = _query(start, end);
                    }
                    catch (Exception)
                    {
                        answer = _fallbackQuery(start, end);
                    }
                }
                catch (Exception e)
                {
                    Result = QueryResult.Failed;
                    ErrorMessage = e.Message;
                    return;
                }
                if (answer == null)
                {
                    Result = QueryResult.Failed;
                    ErrorMessage = "The logger gave no answer to the query.";
                    return;
                }
                EventTable.AddRange(answer.Events);
                chunkStart = chunkEnd;
                if (BackgroundWorker != null && BackgroundWorker.WorkerReportsProgress)
                    BackgroundWorker.ReportProgress(Percent(chunkEnd));
            } while (chunkStart < _endTime);
            Result = QueryResult.Success;
            ErrorMessage = null;
        }

        private int Percent(DateTime done)
        {
            var total = (_endTime - _startTime).Ticks;
            return total <= 0 ? 100 : (int)(100 * (done - _startTime).Ticks / total);
        }
    }
}
