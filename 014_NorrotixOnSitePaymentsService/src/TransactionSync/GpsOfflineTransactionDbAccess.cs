/*
 * Keeps a local, password-protected SQLite queue of offline GPS transaction messages, each row
 * holding an id, a type, a text payload, a creation timestamp and a retry count. The constructor
 * makes sure the folder exists, builds the connection string and creates the table; each operation
 * then opens its own connection and closes it when done. Writes, deletes and retry increments log
 * their errors and swallow them, the count query rethrows, and the read returns whatever rows it
 * managed to load.
 */
using Microsoft.Data.Sqlite;
using NLog;
using System.Data;

namespace Norrotix.OnSitePayments.Service.TransactionSync
{
	public class GpsOfflineTransactionDbAccess
	{
		private static readonly Logger _log = LogManager.GetCurrentClassLogger();
		private readonly string _connectionString;

		/// <summary>
		/// SQLite fills Timestamp from CURRENT_TIMESTAMP as year-month-day hour:minute:second text,
		/// and RetryCount starts at 0; inserts set neither column.
		/// </summary>
		private const string CreateTableQuery = @"CREATE TABLE IF NOT EXISTS Messages (Id TEXT PRIMARY KEY, Type TEXT NOT NULL, Content TEXT NOT NULL, Timestamp DATETIME DEFAULT CURRENT_TIMESTAMP, RetryCount INTEGER NOT NULL DEFAULT 0);";

		private const string InsertMessageQuery = @"INSERT INTO Messages (Id, Type, Content) VALUES (@Id, @Type, @Content);";

		private const string DeleteMessageQuery = @"DELETE FROM Messages WHERE Id = @Id;";

		private const string SelectMessagesQuery = @"SELECT Id, Type, Content, Timestamp, RetryCount FROM Messages;";

		private const string CountMessagesQuery = @"SELECT COUNT(*) FROM Messages WHERE Type = @Type;";

		private const string UpdateRetryCountQuery = @"UPDATE Messages SET RetryCount = RetryCount + 1 WHERE Id = @Id;";

		public record TransactionMessage(string Id, string Type, string Content, string Timestamp, int RetryCount);

		public GpsOfflineTransactionDbAccess(string dbPath)
		{
			var directory = Path.GetDirectoryName(dbPath);
			// A bare file name gives an empty directory part, so the database sits in the working
			// directory and nothing is created.
			if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
			{
				try
				{
					_ = Directory.CreateDirectory(directory);
				}
				catch (Exception ex)
				{
					throw new FileNotFoundException($"Unable to create missing database path {dbPath}", ex);
				}
			}

			// The password is derived from the machine name, so the same host always gets the same
			// key; with pooling off, each close releases the database file.
			var connectionBuilder = new SqliteConnectionStringBuilder
			{
				DataSource = dbPath,
				Password = GenerateEncryptionKey(Environment.MachineName),
				Pooling = false
			};
			_connectionString = connectionBuilder.ToString();
			Init();
		}

		public async Task WriteDataAsync(string type, string data)
		{
			try
			{
				// This ArgumentException is caught by the method's own handler, so a rejected type
				// is only logged and callers never see a failure.
				if (!GpsOfflineTransactionTypes.IsValidType(type))
				{
					_log.Error($"Invalid type: {type}");
					throw new ArgumentException("Invalid type: " + type);
				}

				_log.Info($"Writing {type} record.");

				var parameters = new[]
				{
					new SqliteParameter("@Id", Guid.NewGuid().ToString()),
					new SqliteParameter("@Type", type),
					new SqliteParameter("@Content", data)
				};

				await ExecuteCommandAsync(InsertMessageQuery, parameters);
			}
			catch (Exception e)
			{
				_log.Error(e, "Failed to add data to table Messages.");
			}
		}

		public async Task DeleteDataAsync(string id)
		{
			try
			{
				var parameters = new[] { new SqliteParameter("@Id", id) };

				await ExecuteCommandAsync(DeleteMessageQuery, parameters);
			}
			catch (Exception e)
			{
				_log.Error(e, "Failed to delete data from table Messages.");
			}
		}

		public async Task IncrementRetryCountAsync(string id)
		{
			try
			{
				var parameters = new[] { new SqliteParameter("@Id", id) };

				await ExecuteCommandAsync(UpdateRetryCountQuery, parameters);
			}
			catch (Exception e)
			{
				_log.Error(e, "Failed to increment retry count in table Messages.");
			}
		}

		public async Task<List<TransactionMessage>> ReadDataAsync()
		{
			List<TransactionMessage> messages = new();

			await using var connection = new SqliteConnection(_connectionString);
			try
			{
				await connection.OpenAsync();
				await using var command = new SqliteCommand(SelectMessagesQuery, connection);
				await using var reader = await command.ExecuteReaderAsync();
				// If a read fails midway, the rows loaded so far are still returned; a failure
				// before the first row yields an empty list.
				while (await reader.ReadAsync())
				{
					messages.Add(new TransactionMessage(reader.GetString(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4)));
				}
			}
			catch (Exception e)
			{
				_log.Error(e, "Failed to read data from table Messages.");
			}
			finally
			{
				await connection.CloseAsync();
			}

			return messages;
		}

		public async Task<int> GetDataCountAsync(string type)
		{
			await using var connection = new SqliteConnection(_connectionString);
			try
			{
				await connection.OpenAsync();

				await using var command = new SqliteCommand(CountMessagesQuery, connection);

				_ = command.Parameters.Add(new SqliteParameter("@Type", type));

				var result = await command.ExecuteScalarAsync();
				// COUNT(*) comes back as a 64-bit integer and is narrowed to int here.
				return Convert.ToInt32(result);
			}
			catch (Exception e)
			{
				_log.Error(e, "Failed to read count from table Messages.");

				throw;
			}
			finally
			{
				await connection.CloseAsync();
			}
		}

		private void Init()
		{
			using var connection = new SqliteConnection(_connectionString);

			try
			{
				connection.Open();

				using var command = new SqliteCommand(CreateTableQuery, connection);

				_ = command.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// A failure here is only logged, so the constructor still completes and later
				// commands would meet a missing table.
				_log.Error(e, "Failed to create table Messages.");
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Has no handler of its own, so any open or execute error reaches the calling method's
		/// catch.
		/// </summary>
		private async Task ExecuteCommandAsync(string commandText, params SqliteParameter[] parameters)
		{
			await using var connection = new SqliteConnection(_connectionString);

			await connection.OpenAsync();
			await using var command = new SqliteCommand(commandText, connection);

			command.Parameters.AddRange(parameters);
			await command.ExecuteNonQueryAsync();

			await connection.CloseAsync();
		}

		/// <summary>
		/// Returns the Base64 text of the SHA-256 hash of the input, a 44-character value whatever
		/// the input length.
		/// </summary>
		private static string GenerateEncryptionKey(string password)
		{
			// Generate a SHA256 hash of the password
			var salt = System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(password));
			return Convert.ToBase64String(salt);
		}
	}
}
