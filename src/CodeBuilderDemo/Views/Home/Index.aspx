<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>Users</title></head>
<body>
<table>
<tr><th>Id</th><th>Name</th><th>PhotoUrl</th><th>Birthday</th></tr>
<% foreach (System.Data.DataRow row in ((System.Data.DataTable)Model).Rows) { %>
<tr><td><%: row["Id"] %></td><td><%: row["Name"] %></td><td><%: row["PhotoUrl"] %></td><td><%: row["Birthday"] %></td></tr>
<% } %>
</table>
</body>
</html>
