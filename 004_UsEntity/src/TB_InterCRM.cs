namespace Us.Entity
{
  /// <summary>
  /// Links a system user to a CRM login. The CRM password is held as a plain string property here,
  /// so anything that serialises or logs this object carries it too.
  /// </summary>
  public    class TB_InterCRM
    {
      /// <summary>
      /// 编号
      /// </summary>
      public string iID { get; set; }

      /// <summary>
      /// 系统用户编号
      /// </summary>
      public string sUserID { get; set; }

      /// <summary>
      /// CRM用户账户
      /// </summary>
      public string suAccount { get; set; }

      /// <summary>
      /// CRM用户密码
      /// </summary>
      public string suPassword { get; set; }

      /// <summary>
      /// 创建时间
      /// </summary>
      public string dCreateDate { get; set; }

      /// <summary>
      /// 创建人
      /// </summary>
      public string sCreateBy { get; set; }

      /// <summary>
      /// 修改时间
      /// </summary>
      public string dUpdateDate { get; set; }

      /// <summary>
      /// 修改人
      /// </summary>
      public string sUpdateBy { get; set; }

      /// <summary>
      /// 删除标志
      /// </summary>
      public string sIsDel { get; set; }
    }
}
