// Stand-in of the AWS SDK for Unity as the project packages it (namespaces AmazonUnity.Runtime,
// AmazonUnity.CognitoIdentity, AmazonUnity.KinesisFirehose, AmazonUnity.KinesisFirehose.Model): Cognito
// credentials and a Kinesis Firehose client whose puts succeed at once. Nothing leaves the machine: each
// delivered record's text is kept on the client (DeliveredRecords) where a caller can read it back, and logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AmazonUnity.CognitoIdentity;
using AmazonUnity.KinesisFirehose.Model;
using AmazonUnity.Runtime;
using UnityEngine;

namespace AmazonUnity.Runtime
{
	/// <summary>
	/// The SDK's main-thread dispatcher; callbacks here run at once, so it only remembers its object.
	/// </summary>
	public static class UnityInitializer
	{
		public static GameObject GameObject { get; private set; }

		public static void AttachToGameObject(GameObject gameObject)
		{
			GameObject = gameObject;
		}
	}

	public static class AWSConfigs
	{
		public enum HttpClientOption
		{
			UnityWWW,
			UnityWebRequest,
			CrossPlatform
		}

		public static TimeSpan? ManualClockCorrection { get; set; }

		public static HttpClientOption HttpClient { get; set; }
	}

	public class RegionEndpoint
	{
		private RegionEndpoint(string systemName)
		{
			SystemName = systemName;
		}

		public string SystemName { get; private set; }

		public static RegionEndpoint GetBySystemName(string systemName)
		{
			return new RegionEndpoint(systemName);
		}
	}

	/// <summary>
	/// What an asynchronous call hands its callback: the request, the response, and the exception (null
	/// on success).
	/// </summary>
	public class AmazonServiceResult<TRequest, TResponse>
	{
		public AmazonServiceResult(TRequest request, TResponse response, Exception exception)
		{
			Request = request;
			Response = response;
			Exception = exception;
		}

		public TRequest Request { get; private set; }
		public TResponse Response { get; private set; }
		public Exception Exception { get; private set; }
	}
}

namespace AmazonUnity.CognitoIdentity
{
	public class CognitoAWSCredentials
	{
		public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region)
		{
			IdentityPoolId = identityPoolId;
			Region = region;
		}

		public string IdentityPoolId { get; private set; }
		public RegionEndpoint Region { get; private set; }
	}
}

namespace AmazonUnity.KinesisFirehose.Model
{
	public class Record
	{
		public MemoryStream Data { get; set; }
	}

	public class PutRecordRequest
	{
		public string DeliveryStreamName { get; set; }
		public Record Record { get; set; }
	}

	public class PutRecordResponse
	{
		public string RecordId { get; set; }
	}

	public class PutRecordBatchRequest
	{
		public string DeliveryStreamName { get; set; }
		public List<Record> Records { get; set; }
	}

	public class PutRecordBatchResponse
	{
		public int FailedPutCount { get; set; }
	}
}

namespace AmazonUnity.KinesisFirehose
{
	public class AmazonKinesisFirehoseClient
	{
		private int _recordCount;

		public AmazonKinesisFirehoseClient(CognitoAWSCredentials credentials, RegionEndpoint region)
		{
			Credentials = credentials;
			Region = region;
			DeliveredRecords = new List<string>();
		}

		public CognitoAWSCredentials Credentials { get; private set; }
		public RegionEndpoint Region { get; private set; }

		/// <summary>
		/// The text (UTF-8) of every record delivered, in order.
		/// </summary>
		public List<string> DeliveredRecords { get; private set; }

		/// <summary>
		/// Delivers the record and calls back at once with success.
		/// </summary>
		public void PutRecordAsync(PutRecordRequest request, Action<AmazonServiceResult<PutRecordRequest, PutRecordResponse>> callback)
		{
			Deliver(request.Record);
			PutRecordResponse response = new PutRecordResponse { RecordId = _recordCount.ToString() };
			if (callback != null)
			{
				callback(new AmazonServiceResult<PutRecordRequest, PutRecordResponse>(request, response, null));
			}
		}

		/// <summary>
		/// Delivers every record and calls back at once with success (no failed put).
		/// </summary>
		public void PutRecordBatchAsync(PutRecordBatchRequest request, Action<AmazonServiceResult<PutRecordBatchRequest, PutRecordBatchResponse>> callback)
		{
			if (request.Records != null)
			{
				foreach (Record record in request.Records)
				{
					Deliver(record);
				}
			}
			if (callback != null)
			{
				callback(new AmazonServiceResult<PutRecordBatchRequest, PutRecordBatchResponse>(request, new PutRecordBatchResponse(), null));
			}
		}

		private void Deliver(Record record)
		{
			_recordCount++;
			if (record != null && record.Data != null)
			{
				DeliveredRecords.Add(Encoding.UTF8.GetString(record.Data.ToArray()));
				Debug.Log("Kinesis Firehose: record " + DeliveredRecords[DeliveredRecords.Count - 1].TrimEnd('\n'));
			}
		}
	}
}
