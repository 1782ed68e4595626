/*
 * Adds to IService<T> one method that takes a key ID string and returns a bool.
 */
using Us.Entity;
using System.Web.UI;
using Us.FrameWork;
using System.Data.SqlClient;
namespace Us.BLL
{
    public interface IServiceV2<T>: IService<T>
    {
        bool KeyIDIsHave(string sKeyID);
    }
}
