/*
 * Download states with fixed numbers from 0 to 16; NOT_STARTED is 0, so an unset field of this
 * type reads as not started.
 */
namespace com.fennozo.DrasaZo
{
    public enum FileDownloadStatus
    {
        NOT_STARTED = 0,
        RUNNING = 1,
        COMPLETED = 2,
        NOT_AUTHORISED = 3,
        SOURCE_NOT_FOUND = 4,
        DESTINATION_NOT_FOUND = 5,
        CANCELLED = 6,
        UNKNOWN_WEBERROR = 7,
        UNABLE_TO_COPY = 8,
        NOT_RESUMABLE = 9,
        FAILED = 10,
        PENDING = 11,
        PAUSED = 12,
        MOVING = 13,
        WAITING_TO_MOVE = 14,
        MOVE_FAILED = 15,
        CONNECTION_TIMEOUT = 16
    }
}
