<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanviRen.Extend.admin.extbook.extbooksum" %>
<div><a href="extbooksumbybook.aspx">按图书</a> <a href="extbooksumbyclass.aspx">按班级</a> <a href="extbooksumbydepartment.aspx">按院系</a> <a href="extbooksumbyfessional.aspx">按专业</a> <a href="extbooksumbysuppliers.aspx">按供应商</a> <a href="extbookstocksum.aspx">库存</a></div>
