/*
 * Five states a run can report: start, running, finish, error or timeout.
 */
namespace Us.FrameWork.Async
{
    public enum ENUMState {
        Start,
        Running,
        Finish,
        Error,
        TimeOut,
    }
}
