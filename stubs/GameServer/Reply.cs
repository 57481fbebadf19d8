// Stand-in of the game's server: the envelope every answer has ({"status":"ok"|reason, "reason", "features",
// "system", "player", …}) and the request's fields, read as the client sends them: the endpoint's {placeholders}
// in the path, every other serialized field in the query, PostData as a JSON body.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
	public static class Reply
	{
		/// <summary>
		/// status "ok", the player as the stand-in holds it now, empty features and system unless added.
		/// </summary>
		public static JsonObject Ok(Player player)
		{
			JsonObject o = new JsonObject();
			o["status"] = "ok";
			o["features"] = new JsonObject();
			o["system"] = new JsonObject();
			if (player != null)
			{
				o["player"] = player.ToJson();
			}
			return o;
		}

		public static JsonObject Error(string reason)
		{
			JsonObject o = new JsonObject();
			o["status"] = "error";
			o["reason"] = reason;
			return o;
		}

		public static JsonObject Feature(this JsonObject reply, string id, JsonNode value)
		{
			((JsonObject)reply["features"])[id] = value;
			return reply;
		}

		public static Task Send(HttpContext ctx, JsonObject reply)
		{
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentType = "application/json";
			return ctx.Response.WriteAsync(reply.ToJsonString());
		}

		/// <summary>
		/// Maps one endpoint (any method): reads the fields, runs the handler under the state's lock, sends its reply.
		/// </summary>
		public static void Answer(this Microsoft.AspNetCore.Routing.IEndpointRouteBuilder app, ServerState state, string pattern, Func<Fields, JsonObject> handler)
		{
			Microsoft.AspNetCore.Builder.EndpointRouteBuilderExtensions.Map(app, pattern, async (HttpContext ctx) =>
			{
				Fields fields = await Fields.Read(ctx);
				JsonObject reply;
				lock (state)
				{
					reply = handler(fields);
				}
				if (state.Log != null)
				{
					state.Log(ctx.Request.Method + " " + ctx.Request.Path + " -> " + (string)reply["status"] + (reply["reason"] != null ? " " + (string)reply["reason"] : ""));
				}
				await Send(ctx, reply);
			});
		}
	}

	/// <summary>
	/// The request's fields: path placeholders, query, and the body (JSON) when there is one.
	/// </summary>
	public sealed class Fields
	{
		private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.Ordinal);

		public JsonNode Body { get; private set; }

		public string BaseUrl { get; private set; }

		public static async Task<Fields> Read(HttpContext ctx)
		{
			Fields f = new Fields();
			f.BaseUrl = ctx.Request.Scheme + "://" + ctx.Request.Host.Value;
			foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> q in ctx.Request.Query)
			{
				f.m_Values[q.Key] = q.Value.ToString();
			}
			foreach (KeyValuePair<string, object> r in ctx.Request.RouteValues)
			{
				if (r.Value != null)
				{
					f.m_Values[r.Key] = Convert.ToString(r.Value, CultureInfo.InvariantCulture);
				}
			}
			if (ctx.Request.ContentLength != 0 && !HttpMethods.IsGet(ctx.Request.Method))
			{
				string text;
				using (StreamReader reader = new StreamReader(ctx.Request.Body, Encoding.UTF8))
				{
					text = await reader.ReadToEndAsync();
				}
				if (text.Length > 0)
				{
					try
					{
						f.Body = JsonNode.Parse(text);
					}
					catch (JsonException)
					{
						f.Body = JsonValue.Create(text);
					}
				}
			}
			return f;
		}

		public string this[string name]
		{
			get
			{
				string v;
				return m_Values.TryGetValue(name, out v) ? v : null;
			}
		}

		public bool Has(string name)
		{
			return m_Values.ContainsKey(name);
		}

		public long Long(string name, long fallback = 0)
		{
			long v;
			return long.TryParse(this[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : fallback;
		}

		public int Int(string name, int fallback = 0)
		{
			int v;
			return int.TryParse(this[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : fallback;
		}

		/// <summary>
		/// A string field of the JSON body object, or null.
		/// </summary>
		public string BodyString(string name)
		{
			JsonObject o = Body as JsonObject;
			if (o == null || o[name] == null)
			{
				return null;
			}
			JsonNode n = o[name];
			return n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
		}
	}
}
