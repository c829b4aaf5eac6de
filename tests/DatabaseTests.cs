/*
 * Signs in, reads Form3's private connection field by reflection, and checks that openConnection
 * opens it on coop_mis, that calling it again keeps it open, and that closeConnection closes it.
 */
using System.Data;
using System.Reflection;
using MySqlConnector;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    public class DatabaseTests : Desk
    {
        [Test]
        public void OpenAndCloseTheCoopMisConnection()
        {
            Form3 desk = SignIn("amina");
            var connection = (MySqlConnection)typeof(Form3).GetField("connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(desk);

            desk.openConnection();
            Assert.That(connection.State, Is.EqualTo(ConnectionState.Open));
            Assert.That(connection.Database, Is.EqualTo("coop_mis"));
            // A second open on an already open connection must neither throw nor close it.
            desk.openConnection();
            Assert.That(connection.State, Is.EqualTo(ConnectionState.Open));

            desk.closeConnection();
            Assert.That(connection.State, Is.EqualTo(ConnectionState.Closed));
        }
    }
}
