using System;
using Us.FrameWork;

namespace LanviRen.Extend.admin.exttrain
{
	/// <summary>
	/// 处罚（cf）明细页面的默认设置：表信息描述、增加页面地址、Excel 标题与字段、超级管理员角色
	/// </summary>
	public static class zInitDefault
	{
		/// <summary>
		/// 表信息描述（日志、Excel 名称）
		/// </summary>
		public static string sTInfo4 = "处罚明细";
		/// <summary>
		/// 增加/编辑处罚明细的页面
		/// </summary>
		public static string sAddRewardCliamUrl = "extrewardcfdetailmanager.aspx";
		/// <summary>
		/// Excel 标题（与 sTInfo4ExecelValue 按位置对应）
		/// </summary>
		public static string sTInfo4ExecelTitle = "名称,学号,姓名,类型,单位,地点,状态";
		/// <summary>
		/// Excel 对应字段
		/// </summary>
		public static string sTInfo4ExecelValue = "RDName,UserID,UserName,RewardType,RDCompany,RDAddr,Wfstate";
		/// <summary>
		/// 超级管理员角色ID
		/// </summary>
		public static string RoleID4SuperAdmin = "1";

		/// <summary>
		/// 页面尺寸
		/// </summary>
		public static string GetSize1()
		{
			return "20";
		}
	}

	/// <summary>
	/// 工作流默认值
	/// </summary>
	public static class BasePageV2
	{
		/// <summary>
		/// 新记录的初始工作流状态（未审核）
		/// </summary>
		public static string wfState = "1";
	}
	/// <summary>
	/// 培训报名状态
	/// </summary>
	public static class canshu
	{
		/// <summary>
		/// 待审核（报名时写入的 0）
		/// </summary>
		public static string sbm待审核 = "0";
		/// <summary>
		/// 通过（成绩管理登记报名时写入的 是；证书发放列表按它取报名）
		/// </summary>
		public static string sbm通过 = "是";
	}

	/// <summary>
	/// 工作流状态编号
	/// </summary>
	public static class SkyWFStateNumber
	{
		/// <summary>
		/// 审核完成（工作流状态 3）
		/// </summary>
		public static string EndApproval = "3";
	}

	/// <summary>
	/// 日志操作文字
	/// </summary>
	public static class LogOP
	{
		public static string Add = "新添加";
		public static string Edit = "编辑";
		public static string Failure = "失败";
		public static string Success = "成功";
	}

	/// <summary>
	/// 日志功能模块
	/// </summary>
	public static class SkyLogModule
	{
		/// <summary>
		/// 培训报名（流程 53）
		/// </summary>
		public static FuncID mClassID53 = FuncID.TB_ExtTrainReg;
	}
}
