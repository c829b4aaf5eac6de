// Stand-in for the co-operative's MIS web service and its SMS gateway, run on this machine in
// their place. Members come from members.json; deliveries, the cancellation log and the sent
// messages are kept in memory while it runs.
using System.Globalization;
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
var members = JsonNode.Parse(File.ReadAllText("members.json"))!.AsArray().Select(m => m!.AsObject()).ToList();
var deliveries = new List<Dictionary<string, string>>();
var deletedLog = new List<JsonObject>();
var messages = new List<JsonObject>();
var inv = CultureInfo.InvariantCulture;

JsonObject? Member(string? no) => members.Find(m => (string?)m["member_no"] == no);
IEnumerable<Dictionary<string, string>> Delivered(string? no) =>
    deliveries.Where(d => d["member_no"] == no && d["status"] != "Canceled");
double Total(string? no) => Delivered(no).Sum(d => double.TryParse(d["weighed_kgs"], inv, out var k) ? k : 0);

void Store(string no, string name, string product, string kgs, string staff, string phone, string date, string factory, string voucher)
{
    deliveries.Add(new()
    {
        ["id"] = (deliveries.Count + 1).ToString(), ["member_no"] = no, ["member_name"] = name, ["product_name"] = product,
        ["weighed_kgs"] = kgs, ["staff"] = staff, ["phone"] = phone, ["date"] = date, ["factory"] = factory,
        ["voucher_no"] = voucher, ["status"] = "Delivered",
    });
}

Store("M001", "Jane Wanjiku", "Cherry", "25.5", "seed", "254700111001", "2026-12-01", "Gatura", "13572468");
Store("M002", "John Kamau", "Mbuni", "14", "seed", "254700111002", "2026-12-02", "Gatura", "24681357");
Store("M003", "Grace Akinyi", "Cherry", "9", "seed", "254700111003", "2026-12-03", "Kiamara", "35792468");
deliveries[2]["status"] = "Canceled";

app.MapGet("/api/get_members.php", () => members.Select(m =>
{
    var row = m.DeepClone().AsObject();
    row["weighed_kgs"] = Total((string?)m["member_no"]).ToString(inv);
    return row;
}));

app.MapGet("/api/get_deliveries_pellerix.php", () => deliveries);

app.MapPost("/api/fetch_delivery.php", (JsonObject q) =>
{
    var no = (string?)q["member_no"];
    var member = Member(no);
    if (member == null)
        return Results.Json(new { success = false, message = $"No member with number {no}." });
    return Results.Json(new
    {
        success = true,
        farmer = new { member_name = (string?)member["member_name"], phone = (string?)member["phone"] },
        data = Delivered(no).Select(d => new { weighed_kgs = d["weighed_kgs"], member_no = d["member_no"], member_name = d["member_name"], product_name = d["product_name"], date = d["date"] }),
        total_kgs = Total(no),
    });
});

app.MapPost("/api/pellerix/insert_delivery.php", (JsonObject q) =>
{
    string S(string key) => q[key]?.ToString() ?? "";
    if (S("farmerno") == "" || S("kgs") == "")
        return Results.Json(new { success = false, message = "Member number and kilograms are required." });
    if (Member(S("farmerno")) == null)
        return Results.Json(new { success = false, message = $"No member with number {S("farmerno")}." });
    Store(S("farmerno"), S("fname"), S("big"), S("kgs"), S("staff"), S("contact"), S("date1"), S("fact"), S("receiptno"));
    return Results.Json(new { success = true, message = "Delivery saved." });
});

app.MapPost("/api/pellerix/delete_delivery.php", (JsonObject q) =>
{
    var delivery = deliveries.Find(d => d["id"] == q["id"]?.ToString());
    if (delivery == null)
        return Results.Json(new { status = "error", message = $"No delivery with id {q["id"]}." });
    delivery["status"] = "Canceled";
    return Results.Json(new { status = "success", message = "Delivery cancelled." });
});

app.MapPost("/api/pellerix/insert_deleted_delivery.php", (JsonObject q) =>
{
    deletedLog.Add(q);
    return Results.Json(new { status = "success", message = "Cancellation logged." });
});

app.MapPost("/api/estate/get_member_total.php", (JsonObject q) =>
    Member((string?)q["member_number"]) == null
        ? Results.Json(new { success = false })
        : Results.Json(new { success = true, total_kgs = Total((string?)q["member_number"]) }));

app.MapPost("/api/input.php", async (HttpRequest request) =>
{
    var f = await request.ReadFormAsync();
    if (string.IsNullOrEmpty(f["member_no"]))
        return "Failed: member_no is required.";
    Store(f["member_no"]!, f["member_name"]!, f["product_name"]!, f["weighed_kgs"]!, f["staff"]!, f["phone"]!, f["date"]!, f["factory"]!, f["voucher_no"]!);
    return "Record saved.";
});

app.MapPost("/sms/v3/sendsms", (JsonObject q) =>
{
    if (string.IsNullOrEmpty((string?)q["to"]))
        return Results.Json(new { status = "error", message = "Recipient (to) is required." });
    messages.Add(q);
    return Results.Json(new { status = "success", to = (string?)q["to"], message_id = $"MSG{messages.Count:D6}" });
});

// Read-only views for the tests: what was logged and sent.
app.MapGet("/stub/deleted", () => deletedLog);
app.MapGet("/stub/sms", () => messages);

app.Run();
