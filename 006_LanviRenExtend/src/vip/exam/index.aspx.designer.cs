namespace LanviRen.Extend.vip.exam
{
    public partial class index
    {
        protected examusermaintop examusermaintop;

        protected examuserfoot examuserfoot;
    }
}
