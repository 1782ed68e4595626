/*
 * Handles one JSON sync request per page load for departments and users. Interface reads the body,
 * parses it, and sends it to one of eight handlers, chosen by a function-name field. Those
 * handlers check, add, modify or soft-delete a record in the Ext department or Ext user table, and
 * then mirror it into the Sky department, teacher, student or user table. The field entities
 * deptEntity and deptuserEntity carry the posted values from each handler into the Update*Info
 * methods, so a handler must fill them before the mirror step runs. Each path sets JMessage and
 * replies through UsJsonMsg.
 */
using System;

using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extsignup;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanviRen.Extend.vip.sso
{
    /// <summary>
    /// 对接的单点
    /// </summary>
    public class index : BasePage6 
    {

        /// <summary>
        /// Filled from the request by UsJosnToEntity and then read by UpdateDepartmentInfo, so the
        /// department handlers and the mirror step share this one object for the request.
        /// </summary>
        TB_ExtDeptService deptService = new TB_ExtDeptService();
        TB_ExtDept deptEntity = new TB_ExtDept();

        /// <summary>
        /// Shared with UpdateTeacherInfo, UpdateStudentInfo, UpdateAdminInfo and SaveDeptUser,
        /// which read it and also write its password and status fields.
        /// </summary>
        TB_ExtDeptUserService deptuserService = new TB_ExtDeptUserService();
        TB_ExtDeptUser deptuserEntity = new TB_ExtDeptUser();

        public string sJSON = "";
        public string sTemp = "";
        /// <summary>
        /// Result code sent back: 1 means found or saved, 0 means not found (only from the exists
        /// checks), -1 means a duplicate on add or a missing record on modify or delete, and 2
        /// means the service returned a nonzero value.
        /// </summary>
        public int iReturn = 0;
        public JSONMessage JMessage = new JSONMessage();
        #region 事件处理
        protected override void OnPreInit(EventArgs e)
        {
            // Set before the base pre-init runs, so the base page already sees the changed flag.
            this.isCheckCookiesGoURL = false;
            base.OnPreInit(e);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (this.DesignMode) return ;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Interface();
                    }
        #endregion

        #region  对接口的操作
        public void Interface()
        {
            // Reads the raw request body; null and empty are both treated as no input.
            sJSON = UsGetJsonData();
            // Only the body length is logged, so the body itself, which may hold passwords, does
            // not go to the log.
            Log((sJSON ?? "").Length.ToString());
            if (string.IsNullOrEmpty(sJSON))
            {
                JMessage.result = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(19238);
                UsJsonMsg(JMessage);
            }
            //解析JSON字符串
            JObject jobj = new JObject();
            // When the text does not parse, or parses to something other than an object (for
            // example an array, which makes the cast fail), jobj stays the empty JObject created
            // above.
            try
            {
                jobj = (JObject)JsonConvert.DeserializeObject(sJSON);
            }
            catch (Exception ex)
            {
                JMessage.result = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(19284);
                UsJsonMsg(JMessage);
            }
            //获取方法名
            string sJSONFunName = "";
            // On an empty JObject the indexer gives null and ToString throws, so a missing name
            // field also ends up in this catch.
            try
            {
                sJSONFunName = jobj[StringTable.StringLookup.LXDs8KWgdV(19310)].ToString();
            }
            catch (Exception ex)
            {
                JMessage.result = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(19320);
                UsJsonMsg(JMessage);
            }
            // The name is lowercased before it is compared with the eight looked-up handler names.
            sJSONFunName = sJSONFunName.ToLower();
            if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(20886))
            {
                isExistDept(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(20912))
            {
                addDept(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(20930))
            {
                modifyDept(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(20954))
            {
                delDept(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(20972))
            {
                isExistUser(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(20998))
            {
                addUser(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(21016))
            {
                modifyUser(jobj);
            }
            else if (sJSONFunName == StringTable.StringLookup.LXDs8KWgdV(21040))
            {
                delUser(jobj);
            }
            // Fallback reply: when the name matches none of the eight handlers, this reports -1
            // with the same message used for an empty body.
            JMessage.result = -1;
            JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(19238);
            UsJsonMsg(JMessage);
        }
        #region 部门操作
        public void isExistDept(JObject jobj)
        {
            UsJosnToEntity(jobj, deptEntity);
            // The return value is ignored; a hit is detected only through iID being set on
            // deptEntity itself.
            deptService.GetEntityByEntitySQL(deptEntity);
            if (!string.IsNullOrEmpty(deptEntity.iID))
            {
                iReturn = 1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21058);
            }
            else
            {
                iReturn = 0;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21074);
            }
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        /// <summary>
        /// Duplicate add gives -1. A service return of 0 becomes 1 with a success message; any
        /// other return becomes 2 and leaves resultmsg unchanged.
        /// </summary>
        public void addDept(JObject jobj)
        {
            UsJosnToEntity(jobj, deptEntity);
            deptService.GetEntityByEntitySQL(deptEntity);
            if (!string.IsNullOrEmpty(deptEntity.iID))
            {
                iReturn = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21058);
            }
            else
            {
                iReturn = deptService.AddByEntity(deptEntity);
                if (iReturn == 0)
                {
                    iReturn = 1;
                    JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21088);
                }
                else
                {
                    iReturn = 2;
                }
            }
            // Runs for every branch above, so a duplicate add is still mirrored into the Sky
            // department table.
            UpdateDepartmentInfo();
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        /// <summary>
        /// Looks up the existing row by sdeptid only, using a separate entity, so the posted fields
        /// in deptEntity are not overwritten by the lookup.
        /// </summary>
        public void modifyDept(JObject jobj)
        {
            UsJosnToEntity(jobj, deptEntity);
            // The fresh entity has only sdeptid set, so that id alone becomes the lookup key.
            TB_ExtDept tmpdeptEntity = new TB_ExtDept();
            tmpdeptEntity.sdeptid = deptEntity.sdeptid;
            deptService.GetEntityByEntitySQL(tmpdeptEntity);
            if (!string.IsNullOrEmpty(tmpdeptEntity.iID))
            {
                // The stored iID is copied onto the posted entity, so the update targets the
                // existing row with the new values.
                deptEntity.iID = tmpdeptEntity.iID;
                iReturn = deptService.UpdateByEntity(deptEntity);
                if (iReturn == 0)
                {
                    iReturn = 1;
                    JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21104);
                }
                else
                {
                    iReturn = 2;
                }
            }
            else
            {
                iReturn = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21074);
            }
            UpdateDepartmentInfo();
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        /// <summary>
        /// Soft delete: the row is kept and its sIsDel is set to the delete marker.
        /// UpdateDepartmentInfo then takes its delete branch because it sees that marker.
        /// </summary>
        public void delDept(JObject jobj)
        {
            UsJosnToEntity(jobj, deptEntity);
            deptService.GetEntityByEntitySQL(deptEntity);
            if (!string.IsNullOrEmpty(deptEntity.iID))
            {
                // The same looked-up value is the delete marker throughout this page, for both
                // departments and users.
                deptEntity.sIsDel = StringTable.StringLookup.LXDs8KWgdV(7134);
                iReturn = deptService.UpdateByEntity(deptEntity);
                if (iReturn == 0)
                {
                    iReturn = 1;
                    JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21120);
                }
                else
                {
                    iReturn = 2;
                }
            }
            else
            {
                iReturn = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21074);
            }
            UpdateDepartmentInfo();
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        #endregion

        #region 用户操作
        /// <summary>
        /// Same lookup pattern as isExistDept, applied to the user table; this handler does not
        /// touch the Sky tables.
        /// </summary>
        public void isExistUser(JObject jobj)
        {
            UsJosnToEntity(jobj, deptuserEntity);
            deptuserService.GetEntityByEntitySQL(deptuserEntity);
            if (!string.IsNullOrEmpty(deptuserEntity.iID))
            {
                iReturn = 1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21136);
            }
            else
            {
                iReturn = 0;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21152);
            }
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        public void addUser(JObject jobj)
        {
            UsJosnToEntity(jobj, deptuserEntity);
            deptuserService.GetEntityByEntitySQL(deptuserEntity);
            if (!string.IsNullOrEmpty(deptuserEntity.iID))
            {
                iReturn = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21136);
            }
            else
            {
                // SaveDeptUser hashes the password only for the duration of this save.
                iReturn = SaveDeptUser(e => deptuserService.AddByEntity(e));
                if (iReturn == 0)
                {
                    iReturn = 1;
                    JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21166);
                }
                else
                {
                    iReturn = 2;
                }
            }
            // Called whatever the outcome, so even a duplicate add is mirrored into the Sky
            // teacher, student or user table.
            UpdateTeacherInfo();
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        /// <summary>
        /// The existing user is looked up by suid alone, through a temporary entity, so the stored
        /// sRoleName can be compared with the posted one.
        /// </summary>
        public void modifyUser(JObject jobj)
        {
            UsJosnToEntity(jobj, deptuserEntity);
            TB_ExtDeptUser tmpdeptuserEntity = new TB_ExtDeptUser();
            tmpdeptuserEntity.suid = deptuserEntity.suid;
            deptuserService.GetEntityByEntitySQL(tmpdeptuserEntity);
            if (!string.IsNullOrEmpty(tmpdeptuserEntity.iID))
            {
                deptuserEntity.iID = tmpdeptuserEntity.iID;
                // When the role changes, three statements keyed by the escaped suid run before the
                // save. The first two use the same SQL prefixes as the student and teacher delete
                // branches below.
                if (deptuserEntity.sRoleName != tmpdeptuserEntity.sRoleName)
                {
                    sSQL = StringTable.StringLookup.LXDs8KWgdV(21182) + SqlValue(deptuserEntity.suid) + StringTable.StringLookup.LXDs8KWgdV(1424);
                    deptService.dbTools.ExecuteSQL(sSQL);

                    sSQL = StringTable.StringLookup.LXDs8KWgdV(21260) + SqlValue(deptuserEntity.suid) + StringTable.StringLookup.LXDs8KWgdV(1424);
                    deptService.dbTools.ExecuteSQL(sSQL);

                    sSQL = StringTable.StringLookup.LXDs8KWgdV(21338) + SqlValue(deptuserEntity.suid) + StringTable.StringLookup.LXDs8KWgdV(1424);
                    deptService.dbTools.ExecuteSQL(sSQL);
                }

                // The save happens after the role cleanup, and UpdateTeacherInfo then mirrors the
                // user under the new role.
                iReturn = SaveDeptUser(e => deptuserService.UpdateByEntity(e));
                if (iReturn == 0)
                {
                    iReturn = 1;
                    JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21410);
                }
                else
                {
                    iReturn = 2;
                }
            }
            else
            {
                iReturn = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21152);
            }

            UpdateTeacherInfo();
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        /// <summary>
        /// Soft delete, like delDept: sIsDel is set to the marker and saved, and the mirror methods
        /// then take their delete branches.
        /// </summary>
        public void delUser(JObject jobj)
        {
            UsJosnToEntity(jobj, deptuserEntity);
            deptuserService.GetEntityByEntitySQL(deptuserEntity);
            if (!string.IsNullOrEmpty(deptuserEntity.iID))
            {
                deptuserEntity.sIsDel = StringTable.StringLookup.LXDs8KWgdV(7134);
                iReturn = SaveDeptUser(e => deptuserService.UpdateByEntity(e));
                if (iReturn == 0)
                {
                    iReturn = 1;
                    JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21426);
                }
                else
                {
                    iReturn = 2;
                }
            }
            else
            {
                iReturn = -1;
                JMessage.resultmsg = StringTable.StringLookup.LXDs8KWgdV(21152);
            }
            UpdateTeacherInfo();
            JMessage.result = iReturn;
            UsJsonMsg(JMessage);
        }
        #endregion
        #endregion


        #region 公用方法部分
        /// <summary>
        /// Hashes with MD5Encrypt2013 using an empty second argument; the Update*Info methods call
        /// it again on the plain password.
        /// </summary>
        public string changePwd(string sUserPwd)
        {
            sUserPwd = UsBasePage.MD5Encrypt2013(sUserPwd, "");
            return sUserPwd;
        }

        /// <summary>
        /// 保存用户同步记录，密码加密后存；之后的教师/学生/管理员更新自行加密，故保存后还原为原值
        /// </summary>
        private int SaveDeptUser(Func<TB_ExtDeptUser, int> save)
        {
            // A null password stays null. If save throws, the restore below does not run and the
            // entity keeps the hashed value.
            string sPlainPwd = deptuserEntity.spwd;
            deptuserEntity.spwd = sPlainPwd == null ? null : changePwd(sPlainPwd);
            int iSave = save(deptuserEntity);
            deptuserEntity.spwd = sPlainPwd;
            return iSave;
        }

        private string SqlValue(string sValue)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example a'b becomes a''b. Null stays null, and concatenating null gives an empty
            // string.
            return sValue == null ? null : sValue.Replace("'", "''");
        }
        #endregion

        #region 用户信息更新
        /// <summary>
        /// 更新教师信息
        /// </summary>
        public void UpdateTeacherInfo()
        {
            // Any account status other than the value looked up with 566 is replaced by the same
            // value used as the delete marker.
            if (this.deptuserEntity.saccountstatu != StringTable.StringLookup.LXDs8KWgdV(566))
            {
                this.deptuserEntity.saccountstatu = StringTable.StringLookup.LXDs8KWgdV(7134);
            }
            // This local refers to the same object as the field, so writes through it, such as the
            // hashed password below, change the page's entity.
            TB_ExtDeptUser deptuserEntity = this.deptuserEntity;
            Log(StringTable.StringLookup.LXDs8KWgdV(21442) + this.deptuserEntity.suid + StringTable.StringLookup.LXDs8KWgdV(21482) + deptuserEntity.sRoleName);
            // Branches by role: one looked-up role goes to the student table, six go to the admin
            // user table, and every other role is handled as a teacher here.
            if (deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(394))
            {
                UpdateStudentInfo();
            }
            else if (deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(21508) || deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(21520) || deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(21532) || deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(21544) || deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(21556) || deptuserEntity.sRoleName == StringTable.StringLookup.LXDs8KWgdV(21568))
            {
                UpdateAdminInfo();//如果是管理员或教导主任或学校负责人获主管部门负责人则更新相应信息
            }
            else//表示以上者均不是，直接按教师处理
            {
                Log(StringTable.StringLookup.LXDs8KWgdV(21442) + this.deptuserEntity.suid);
                Console.WriteLine(StringTable.StringLookup.LXDs8KWgdV(21580) + deptuserEntity.suid);
                // A deleted teacher is removed with a raw statement keyed by the escaped suid,
                // through deptService.res.
                if (this.deptuserEntity.sIsDel == StringTable.StringLookup.LXDs8KWgdV(7134))
                {
                    sSQL = StringTable.StringLookup.LXDs8KWgdV(21260) + SqlValue(deptuserEntity.suid) + StringTable.StringLookup.LXDs8KWgdV(1424);
                    deptService.res.ExecuteSQL(sSQL);
                }
                else
                {
                    // Hashes the plain password that SaveDeptUser restored; this changes
                    // deptuserEntity for the rest of the request.
                    deptuserEntity.spwd = changePwd(deptuserEntity.spwd);
                    SkyTeacherService tmpService = new SkyTeacherService();
                    SkyTeacher tmpEntity = new SkyTeacher();
                    tmpEntity.sUserID = deptuserEntity.suid;
                    tmpEntity = tmpService.GetEntityByEntitySQL(tmpEntity);
                    Console.WriteLine(StringTable.StringLookup.LXDs8KWgdV(21596) + tmpEntity.sUserID);
                    tmpEntity.sUserID = deptuserEntity.suid;
                    tmpEntity.sUserName = deptuserEntity.scn;
                    tmpEntity.sUserPwd = deptuserEntity.spwd;
                    tmpEntity.sSFTel = this.deptuserEntity.smobile;
                    tmpEntity.sSFAddr = this.deptuserEntity.spostalAddress;
                    // The Sky department id is derived from the Ext department id by GetSkyDID.
                    tmpEntity.sSkyDID = GetSkyDID(this.deptuserEntity.sdeptid);
                    tmpEntity.sUState2013 = deptuserEntity.saccountstatu;
                    tmpEntity.sSPEmail = this.deptuserEntity.smail;
                    int iR = 0;
                    // For an existing row, the key and these four fields are cleared on the entity
                    // before UpdateByEntity, so the values copied in or loaded from the row do not
                    // go with the update.
                    if (!string.IsNullOrEmpty(tmpEntity.iID))
                    {
                        tmpEntity.sUserID = null;
                        tmpEntity.dCreateDate = null;
                        tmpEntity.sFJishutechang = null;
                        tmpEntity.sFJiaoshoukemu = null;
                        tmpEntity.sFNote = null;
                        iR = tmpService.UpdateByEntity(tmpEntity);
                    }
                    else
                    {
                        tmpEntity.sSkyPID = StringTable.StringLookup.LXDs8KWgdV(21610);
                        tmpEntity.sSkyCID = "";
                        tmpEntity.sUserID = deptuserEntity.suid;
                        tmpEntity.sUState2013 = StringTable.StringLookup.LXDs8KWgdV(566);
                        tmpEntity.sSState = StringTable.StringLookup.LXDs8KWgdV(566);
                        tmpEntity.sSSex = StringTable.StringLookup.LXDs8KWgdV(566);
                        tmpEntity.dCreateDate = DateTime.Now.ToString();
                        tmpEntity.sIP = Request.UserHostAddress.ToString();
                        iR = tmpService.AddByEntity(tmpEntity);
                    }
                }
            }
        }
        /// <summary>
        /// 更新学生信息
        /// </summary>
        public void UpdateStudentInfo()
        {
            Log(StringTable.StringLookup.LXDs8KWgdV(21622) + deptuserEntity.suid);
            // Works on the shared entity directly, so hashing spwd here also changes
            // deptuserEntity.
            TB_ExtDeptUser tmpEntity = deptuserEntity;
            Console.WriteLine(StringTable.StringLookup.LXDs8KWgdV(21580) + tmpEntity.suid);
            // A deleted student is removed with the same SQL prefix that modifyUser runs first on
            // a role change.
            if (this.deptuserEntity.sIsDel == StringTable.StringLookup.LXDs8KWgdV(7134))
            {
                sSQL = StringTable.StringLookup.LXDs8KWgdV(21182) + SqlValue(tmpEntity.suid) + StringTable.StringLookup.LXDs8KWgdV(1424);
                deptService.res.ExecuteSQL(sSQL);
            }
            else
            {
                tmpEntity.spwd = changePwd(tmpEntity.spwd);//加密当前用户的密码
                SkyStudentService tmpService = new SkyStudentService();
                SkyStudent tmpEntity2 = new SkyStudent();
                tmpEntity2.sUserID = tmpEntity.suid;
                tmpEntity2 = tmpService.GetEntityByEntitySQL(tmpEntity2);
                Console.WriteLine(StringTable.StringLookup.LXDs8KWgdV(21596) + tmpEntity2.sUserID);
                tmpEntity2.sUserID = tmpEntity.suid;
                tmpEntity2.sUserName = tmpEntity.scn;
                tmpEntity2.sUserPwd = tmpEntity.spwd;
                tmpEntity2.sSFTel = this.deptuserEntity.smobile;
                tmpEntity2.sSFAddr = this.deptuserEntity.spostalAddress;
                tmpEntity2.sSkyDID = GetSkyDID(this.deptuserEntity.sdeptid);
                tmpEntity2.sSPEmail = this.deptuserEntity.smail;
                tmpEntity2.sUState2013 = tmpEntity.saccountstatu;
                int iR = 0;
                // Only the key and creation date are cleared on update; unlike the teacher path,
                // no other fields are cleared.
                if (!string.IsNullOrEmpty(tmpEntity2.iID))
                {
                    tmpEntity2.sUserID = null;
                    tmpEntity2.dCreateDate = null;
                    iR = tmpService.UpdateByEntity(tmpEntity2);
                }
                else
                {
                    // A new student gets fixed looked-up values for sSkyPID and sSkyCID, and its
                    // status is replaced by the value looked up with 566.
                    tmpEntity2.sSkyPID = StringTable.StringLookup.LXDs8KWgdV(21662);
                    tmpEntity2.sSkyCID = StringTable.StringLookup.LXDs8KWgdV(21674);
                    tmpEntity2.sUserID = tmpEntity.suid;
                    tmpEntity2.sUState2013 = StringTable.StringLookup.LXDs8KWgdV(566);
                    tmpEntity2.sSState = StringTable.StringLookup.LXDs8KWgdV(566);
                    tmpEntity2.sSSex =  StringTable.StringLookup.LXDs8KWgdV(566);
                    tmpEntity2.dCreateDate = DateTime.Now.ToString();
                    tmpEntity2.sIP = Request.UserHostAddress.ToString();
                    iR = tmpService.AddByEntity(tmpEntity2);
                }
            }
        }
        /// <summary>
        /// 更新管理员的用户信息
        /// </summary>
        public void UpdateAdminInfo()
        {
            // Mirrors the user into the Sky user table; the role name is stored as sRoleID and sex
            // is always set to one fixed looked-up value.
            Log(StringTable.StringLookup.LXDs8KWgdV(21694) + deptuserEntity.suid);
            TB_ExtDeptUser tmpEntity = deptuserEntity;
            Console.WriteLine(StringTable.StringLookup.LXDs8KWgdV(21580) + tmpEntity.suid);
            // A deleted admin is removed with its own SQL prefix, keyed by the escaped suid.
            if (this.deptuserEntity.sIsDel == StringTable.StringLookup.LXDs8KWgdV(7134))
            {
                sSQL = StringTable.StringLookup.LXDs8KWgdV(21730) + SqlValue(tmpEntity.suid) + StringTable.StringLookup.LXDs8KWgdV(1424);
                deptService.res.ExecuteSQL(sSQL);
            }
            else
            {
                tmpEntity.spwd = changePwd(tmpEntity.spwd);//加密当前用户的密码
                SkyUserService tmpService = new SkyUserService();
                SkyUser tmpEntity2 = new SkyUser();
                tmpEntity2.sUserID = tmpEntity.suid;
                tmpEntity2 = tmpService.GetEntityByEntitySQL(tmpEntity2);
                Console.WriteLine(StringTable.StringLookup.LXDs8KWgdV(21596) + tmpEntity2.sUserID);
                tmpEntity2.sUserID = tmpEntity.suid;
                tmpEntity2.sUserName = tmpEntity.scn;
                tmpEntity2.sUserPwd = tmpEntity.spwd;
                tmpEntity2.sUTel = tmpEntity.smobile;
                tmpEntity2.sUAddr = tmpEntity.spostalAddress;
                tmpEntity2.sRoleID = tmpEntity.sRoleName;
                tmpEntity2.sUSex = StringTable.StringLookup.LXDs8KWgdV(566);
                tmpEntity2.sUserEmail = deptuserEntity.smail;
                tmpEntity2.sUState2013 = tmpEntity.saccountstatu;
                int iR = 0;
                // Existing admins keep their stored sSkyDID, because the department is set only
                // when a new row is added.
                if (!string.IsNullOrEmpty(tmpEntity2.iID))
                {
                    tmpEntity2.sUserID = null;
                    tmpEntity2.dCreateDate = null;
                    Log(StringTable.StringLookup.LXDs8KWgdV(21830) + tmpEntity2.sUserName);
                    iR = tmpService.UpdateByEntity(tmpEntity2);
                }
                else
                {
                    // A new admin row gets a fixed looked-up department id, not one derived from
                    // sdeptid.
                    tmpEntity2.sSkyDID = StringTable.StringLookup.LXDs8KWgdV(21844);
                    tmpEntity2.sUserID = tmpEntity.suid;
                    tmpEntity2.sUState2013 = StringTable.StringLookup.LXDs8KWgdV(566);
                    tmpEntity2.dCreateDate = DateTime.Now.ToString();
                    tmpEntity2.sIP = Request.UserHostAddress.ToString();
                    iR = tmpService.AddByEntity(tmpEntity2);
                }
            }
        }
        #endregion

        #region 单位信息更新
        public void UpdateDepartmentInfo()
        {
            // The Sky id and name come from the last segment of the Ext id and name, as cut by
            // GetSkyDID and GetSkyDName.
            TB_ExtDept tmpEntity = deptEntity;
            string sDID = GetSkyDID(tmpEntity.sdeptid);
            string SDNAME = GetSkyDName(tmpEntity.sdeptname);
            // The delete branch builds a statement from the unescaped sDID and passes it to Log.
            if (this.deptEntity.sIsDel == StringTable.StringLookup.LXDs8KWgdV(7134))
            {
                sSQL = StringTable.StringLookup.LXDs8KWgdV(21852) + sDID + StringTable.StringLookup.LXDs8KWgdV(1424);
                Log(sSQL);
            }
            else
            {
                // The department is looked up by the derived sSkyDID; whether the lookup finds a
                // row (iID set) decides between update and add below.
                SkyDepartmentService tempService = new SkyDepartmentService();
                SkyDepartment tmpEntity2 = new SkyDepartment();
                tmpEntity2.sSkyDID = sDID;
                tmpEntity2 = tempService.GetEntityByEntitySQL(tmpEntity2);
                tmpEntity2.sSkyDName = SDNAME;
                tmpEntity2.sDLeader = tmpEntity.sdescription;
                // School year and department type are always set to fixed looked-up values,
                // whatever the request contains.
                tmpEntity2.iSkySchoolYearID = StringTable.StringLookup.LXDs8KWgdV(394);
                tmpEntity2.sSkyDType = StringTable.StringLookup.LXDs8KWgdV(7134);
                int iR = 0;
                // On update only dCreateDate is cleared; a new row gets the current time and the
                // caller's address.
                if (!string.IsNullOrEmpty(tmpEntity2.iID))
                {
                    tmpEntity2.dCreateDate = null;
                    iR = tempService.UpdateByEntity(tmpEntity2);
                }
                else
                {
                    tmpEntity2.dCreateDate = DateTime.Now.ToString();
                    tmpEntity2.sIP = Request.UserHostAddress.ToString();
                    iR = tempService.AddByEntity(tmpEntity2);
                }
            }
        }
        #endregion

        #region  可能施行的函数
        /// <summary>
        ///获取原始的数字
        /// </summary>
        /// <param name="sTemp">系统ID</param>
        /// <returns>返回天空教研系统ID</returns>

        public string GetSkyDID(string sTemp)
        {
            string sSkyID = sTemp;
            // One special input maps straight to another fixed value and skips the split. A null
            // id that does not match it throws at Split.
            if (sSkyID == StringTable.StringLookup.LXDs8KWgdV(21936))
            {
                sSkyID = StringTable.StringLookup.LXDs8KWgdV(21956); return sSkyID;
            }
            // Every character of the looked-up separator string counts as a separator, and only
            // the last segment is kept. Input without a separator comes back whole.
            string[] aryTemp = sSkyID.Split(StringTable.StringLookup.LXDs8KWgdV(8938).ToCharArray());
            sSkyID = aryTemp[aryTemp.Length - 1];
            // A one-character segment gets the value looked up with 566 as a prefix; for example a
            // last segment of 7 becomes that prefix followed by 7. Longer segments are returned as
            // they are.
            if (sSkyID.Length == 1)
            {
                sSkyID = StringTable.StringLookup.LXDs8KWgdV(566) + sSkyID;
            }
            return sSkyID;
        }
        public string GetSkyDName(string sTemp)
        {
            // The special case returns the value unchanged. Other names are cut the same way as in
            // GetSkyDID but get no padding, and an empty name gives back an empty string.
            string sSkyName = sTemp;
            if (sSkyName == StringTable.StringLookup.LXDs8KWgdV(21964))
            {
                sSkyName = StringTable.StringLookup.LXDs8KWgdV(21964)
; return sSkyName;
            }
            string[] aryTemp = sSkyName.Split(StringTable.StringLookup.LXDs8KWgdV(8938).ToCharArray());
            sSkyName = aryTemp[aryTemp.Length - 1];
            return sSkyName;
        }
        #endregion
    }
}
