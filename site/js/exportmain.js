// 导入导出运行信息（admin/extexport/exportmainserver.aspx 逐条输出 ShowInfo/SetButtonState 调用）
function ShowInfo(id, time, info, color) {
    var c = { "1": "gray", "2": "red", "3": "blue", "4": "green" }[color] || "black";
    var d = document.createElement("div");
    d.id = "info" + id;
    d.style.color = c;
    d.innerHTML = time + " " + info;
    (document.getElementById("skyid") || document.body).appendChild(d);
}
function SetButtonState(state) {
    document.title = state == "stop" ? "导入中..." : "完成";
}
