/*
 * Handles dictionary-group rows. Paged listing, single-row lookup, insert and update go to the
 * DbTools instance created in the constructor, while tree rendering, reordering and deletion build
 * their SQL text here. The methods share the public sSQL field, and each one overwrites it before
 * running. GetList also appends the public sSearch field, so a caller sets sSearch before GetList
 * to filter. Strings reach SQL through SqlText and reach HTML or script text through HtmlText and
 * JsText.
 */
using System;
using Us.Entity;
using Us.FrameWork;
using System.Runtime.CompilerServices;
using System.Data;
namespace Us.BLL.basic
{
	/// <summary>
	/// TB_DictionaryGroupService 的摘要说明。
	/// </summary>
	public class TB_DictionaryGroupService : BaseService,IService<TB_DictionaryGroup>
	{

			/// <summary>
			/// Created in the constructor; every database call in this class goes through it.
			/// </summary>
			public DbTools res;
			public string sSQL;
			/// <summary>
			/// GetList appends this text after "where 1=1". It starts empty, so GetList lists all
			/// rows unless a caller fills it.
			/// </summary>
			public string sSearch;

			#region 查询相关
			/// <summary>
			/// 得到一个对象实体集合
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int GetList(TB_DictionaryGroup objType,ref PaginationPage pPage)
		{
				int iR=0;
				//查询
				this.sSQL="select * from "+objType.GetType().Name+" where 1=1 "; 

				//排序
				SkySortInit(ref pPage);
				// SkySortInit runs first so that pPage.sKeyID and pPage.sOrder are set before they
				// are read here.
				string sOrderBy=" ORDER BY "+pPage.sKeyID+" "+pPage.sOrder;

				this.sSQL=this.sSQL+this.sSearch+sOrderBy;
				iR=this.res.PaginationPage(this.sSQL,ref pPage);
				return iR;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_DictionaryGroup GetEntityByEntity(TB_DictionaryGroup entity)
		{

			return (TB_DictionaryGroup) this.res.GetEntityByEntity(entity);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_DictionaryGroup GetEntityByEntitySQL(TB_DictionaryGroup entity)
		{
			// Looks a group up by its code, with single quotes in the code doubled so the value
			// stays inside the string literal.
			this.sSQL="select * from TB_DictionaryGroup where sCodeID='"+SqlText(entity.sCodeID)+"'";
			//查询条件，是否查询空格
			if(Us.FrameWork.DbTools.DbType=="m")//mysql数据库不要Cast String 类型 
			{
				this.sSQL="select * from TB_DictionaryGroup where sCodeID='"+SqlText(entity.sCodeID)+"'";
			}

			return (TB_DictionaryGroup) this.res.GetEntityByEntity(entity,sSQL);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddByEntity(TB_DictionaryGroup entity)
		{
			return this.res.AddByEntity(entity);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UpdateByEntity(TB_DictionaryGroup entity)
		{
			return this.res.UpdateByEntity(entity);
		}

		#endregion
		#region 特殊用途
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDictionaryGroupTree(int iType, string sIDList)
		{
			string sResult="";
			
			this.sSQL="select * from TB_DictionaryGroup";
			
			DataTable dt=new DataTable() ;
			this.res.ExecuteSQL(this.sSQL,ref dt);
			
			string sTree="&nbsp;&nbsp;&nbsp;";
			sResult="<table width='100%'><tr><td>"+sTree;
			sResult=sResult+"</td></tr>";
			
			string s_Row="<table height='15'><tr valign='top'><td><img src='../../PublicUI/Images/tree/{1}'></td><td><input type='checkbox' name='name' value='{0}' id='{0}' {6} ></td><td width='100px'><span id='TB_DictionaryGroup_Select{0}' name='TB_DictionaryGroup_Select{1}'  class='fh-ft14'>{2}</span></td><td><span class='fh-ft14' style='width:220px;text-overflow:ellipsis;overflow:hidden;' title='{5}'>{5}</span></td>";
	
			string sRow="";
			
			for(int i=0;i<dt.Rows.Count;i++)
			{
				DataRow dr=dt.Rows[i];
				string sSpan="";
				string sRow1="";
				string ss="";
				
				sSpan="<span class='fh-ft14'>";
				ss=res.UsToolsIsDBNull(dr["sCodeName"]);
				// Names longer than 8 characters are cut to their first 8 before encoding, so an
				// entity such as &amp; is never split by the cut.
				if(ss.Length>8)
				{
					ss=ss.Substring(0,8);
				}
				ss=HtmlText(ss);
				
				// Only iType 1 fills sRow1; any other value leaves format index 5 empty.
				if(iType==1)//可以查询下级节点
				{
					sSpan="<span class='fh-ft14'>";
					sRow1="<span  id=\"DictionaryNavigation"+res.UsToolsIsDBNull(dr["sCodeID"])+"\" disp=\"0\" onclick=\"gnsjzDictionaryGroup('"+HtmlText(JsText(res.UsToolsIsDBNull(dr["sCodeName"])));
				}
				
	
					
					//如果在字符串数组中，则选中。
					string ss_Checked="";
					// The list is stripped of outer backticks and then wrapped in new ones, so
					// every id is fenced on both sides: "a`b" becomes "`a`b`", and the search
					// "`b`" matches row b but not row ab.
					sIDList=sIDList.Trim("`".ToCharArray());
					sIDList="`"+sIDList+"`";
					if (sIDList.IndexOf("`"+res.UsToolsIsDBNull(dr["sID"])+"`")>=0)
					{
						ss_Checked="checked";
					}
					
					// Placeholders used: 0 is the code id (checkbox value and ids), 1 the icon
					// file name, 2 the shortened name, 5 the sRow1 text as both title and cell
					// text, and 6 the checked flag.
					sRow=string.Format(s_Row,
					                   res.UsToolsIsDBNull(dr["sCodeID"]),
					                   res.UsToolsIsDBNull(dr["sIcon"]),
					                   ss,
					                   "checked",
					                   sSpan,
					                   sRow1,
					                   ss_Checked
					                  );
					
					
					sRow="<tr>"+sRow+"</tr>";
					// Inside the loop i is always below dt.Rows.Count, so every row, the last one
					// included, gets a trailing backtick.
					if (dt.Rows.Count!=(i))
					{
						sRow=sRow+"`";
					}
					
					
					sResult=sResult+sRow+sTree;		


			}//结束 for			
		
			//设置最后的表格
			sResult=sResult+"</td></tr></table>";
			
							
			return sResult;
		}
		#region Ajax处理 场景的方法。
		/// <summary>
		/// 下级 目录  ajax
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string AjaxDictionaryGroup(string sPid,string sIDList)
		{
			//创建相关对象。
			string sResult="ok";
			
			// Empty pieces from leading, trailing or doubled backticks are skipped below, but they
			// still count toward each id's position.
			string[] sarrayList = sIDList.Split('`');
			
			string sSQLAll="";
			
			for (int i=0;i<sarrayList.Length;i++)
			{
				 if(sarrayList[i]=="")
				 {
				 }
				 else
				 {
					// Position i+1 in the split array becomes iOrderID, empty pieces included:
					// "`a`b`" splits into "", "a", "b", "", which gives a order 2 and b order 3.
					this.sSQL="update TB_DictionaryGroup set  sParentID='"+SqlText(sPid)+"',iOrderID="+(i+1).ToString()+" where sCodeID='"+SqlText(sarrayList[i])+"'";

					sSQLAll=sSQLAll+sSQL+";" ;

					 //mysql需要的特殊字符
					 if(Us.FrameWork.DbTools.DbType=="`")
					 {
						 this.res.ExecuteSQL(this.sSQL);
					 }
				 }


			}
			// All updates run as one semicolon-joined batch; if sIDList holds no non-empty id, the
			// batch text is empty.
			this.res.ExecuteSQL (sSQLAll);



			// Returns "ok" whenever the calls above do not throw.
			return sResult;
		}
	#endregion
		/// <summary>
		/// DeleteById 的摘要说明。 sID 序号
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DeleteById(string sID)
		{
			
			this.sSQL="delete from TB_DictionaryGroup where sCodeID='"+SqlText(sID)+"'";
			this.res.ExecuteSQL(this.sSQL);
			
			// Returns 0 whatever number of rows the delete touched.
			return 0;
		}

		private static string SqlText(string sValue)
		{
			// Doubles single quotes for use in a quoted SQL literal; null passes through
			// unchanged.
			return sValue==null ? sValue : sValue.Replace("'","''");
		}

		private static string HtmlText(string sValue)
		{
			// The ampersand is replaced first so that the entities added by later replacements are
			// not escaped again.
			return sValue==null ? sValue : sValue.Replace("&","&amp;").Replace("<","&lt;").Replace(">","&gt;").Replace("\"","&quot;").Replace("'","&#39;");
		}

		private static string JsText(string sValue)
		{
			// Backslashes are escaped before quotes so that the backslashes added for quotes are
			// not doubled.
			return sValue==null ? sValue : sValue.Replace("\\","\\\\").Replace("'","\\'");
		}
		#endregion
	
		#region 构造函数
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TB_DictionaryGroupService()
        {
			// Fields get non-null starting values so methods can concatenate sSQL and sSearch
			// without null checks.
			this.res=new DbTools();
			this.sSQL="";
			this.sSearch="";
		}
		#endregion
	}
}
