/*
 * A mutable progress record that background tasks pass to the controller through ReportProgress.
 * It holds the database action stage, its task state, any exception raised and the index
 * concerned. Each field keeps its default, null or the enum's zero value, until set.
 */
using System;
using Devart.SytaTor.IndexManager;

namespace IndexManagement
{
    class IndexTaskProgress
    {
        DatabaseAction stage;

        TaskState status;

        System.Exception exception;

        IndexItem index;

        public DatabaseAction GetStage()
        {
            return stage;
        }

        public void SetStage(DatabaseAction value)
        {
            stage = value;
        }

        public TaskState GetStatus()
        {
            return status;
        }

        public void SetStatus(TaskState value)
        {
            status = value;
        }

        public System.Exception GetException()
        {
            return exception;
        }

        public void SetException(System.Exception value)
        {
            exception = value;
        }

        public IndexItem GetIndex()
        {
            return index;
        }

        public void SetIndex(IndexItem value)
        {
            index = value;
        }
    }
}
