namespace Us.FrameWork
{
	/// <summary>
	/// Every member has an explicit value, so reordering members never changes a number, but
	/// renumbering one changes which function an existing ID means. Values 0 through 21 run without
	/// gaps and the last jumps to 64, so 22 to 63 are free.
	/// </summary>
	public enum FuncIDKpi
	{

		#region 0-64 系统核心硬编码

		/// <summary>
		/// 菜单管理
		/// </summary>		
		Menu = 0,

		/// <summary>
		/// 角色管理
		/// </summary>		
		Role = 1,

		/// <summary>
		/// 人员管理
		/// </summary>		
		User = 2,

		/// <summary>
		/// 登录
		/// </summary>		
		Login = 3,




		#endregion



		/// <summary>
		/// 操作员
		/// </summary>		
		Opr = 4,

		/// <summary>
		/// 代码定义
		/// </summary>		
		CodeDefine = 5,

		/// <summary>
		/// 栏目管理
		/// </summary>		
		Column = 6,

		/// <summary>
		/// 文章管理
		/// </summary>		
		Article = 7,

		/// <summary>
		/// 新式栏目（带栏目文章共享）管理
		/// </summary>		
		Navigation = 8,

		/// <summary>
		/// 文件管理
		/// </summary>		
		Resources = 9,

		/// <summary>
		/// 假日管理
		/// </summary>		
		Date = 10,

		/// <summary>
		/// 部门管理
		/// </summary>		
		DepartMent = 11,

		/// <summary>
		/// AutoID
		/// </summary>		
		AutoID = 12,

		/// <summary>
		/// SystemConfig
		/// </summary>		
		SystemConfig = 13,

		/// <summary>
		/// Innovate
		/// </summary>		
		Innovate = 14,

		/// <summary>
		/// 标准岗位
		/// </summary>		
		Post = 15,

		Plan = 16,

		/// <summary>
		/// 效能督导首页
		/// </summary>		
		Evaluation = 17,
		/// <summary>
		/// 新闻报道管理
		/// </summary>		
		News = 18,

		/// <summary>
		/// 工作联系单
		/// </summary>		
		Task = 19,

		/// <summary>
		/// 安全音像管理
		/// </summary>		
		Security = 20,
		/// <summary>
		/// 请假管理
		/// </summary>
		Leave = 21,
		/// <summary>
        /// 薪资栏目设置
        /// </summary>
		SkySalaryFiled = 64


	}
}
