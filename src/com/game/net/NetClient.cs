/*
 * Frames, routes and pairs game network messages over a BaseClient that uses this object as both
 * its protocol and its service. decode splits the incoming stream into packets with a length
 * prefix. encode puts the length in front of outgoing data and runs the code kit over the payload.
 * processMessage dispatches each packet by its first byte: module zero carries replies to
 * sendBlock requests, which are matched to stored callbacks by block id, and other modules go to
 * registered services or else to the MessageReceived delegate.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace com.game.net
{
	using ICodeKit = global::game.net.ICodeKit;
	using DefaultCodeKit = global::game.util.DefaultCodeKit;
	using ByteBufferFactory = global::game.util.ByteBufferFactory;

	public class NetClient : BaseClient, IProtocol, IService
	{
		public static readonly string DEFAULT_CODEKEY = com.game.util.StringUtils.getString(new byte[]{99,111,100,101,107,101,121});

		/// <summary>
		/// Maps a module byte to the service that handles its messages; filled through the indexer.
		/// </summary>
		private Dictionary<int, IService> services;
		private MessageReceived messageReceived;
		private ICodeKit codeKit = new DefaultCodeKit(DEFAULT_CODEKEY);
		private IByteBuffer xmlreq = ByteBufferFactory.getNewByteBuffer(0);
		/// <summary>
		/// Pending sendBlock callbacks keyed by block id; each entry is removed when its reply
		/// arrives.
		/// </summary>
		private Dictionary<int, IResponse> responses = new Dictionary<int, IResponse>();
		/// <summary>
		/// Block ids start at 1000 and rise by one with each sendBlock call.
		/// </summary>
		private int blockId = 1000;

		public NetClient() : base(null, null)
		{
			this.protocol = this;
			this.Service = this;
            services = new Dictionary<int, IService>();
		}

		public bool decode(ISession session, IByteBuffer bytebuffer, IOutputMessage output)
		{
			// Four bytes are needed for the length prefix before anything can be read.
			if(bytebuffer.available() < 4)
			{
				return false;
			}
			int pos = bytebuffer.getReadPos();
			int size = bytebuffer.readInt();
			// This size value is answered with the xmlreq buffer instead of a packet read from the
			// stream.
			if(size == 1014001516)
			{
				output.write(xmlreq);
				return true;
			}else{
				// On a partial packet the read position is rewound to the prefix, so a later call
				// re-reads the length once more bytes have arrived.
				if(bytebuffer.available() < size)
				{
					bytebuffer.setReadPos(pos);
					return false;
				}
				else
				{
					IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer(size);
					buffer.writeByteBuffer(bytebuffer, size);
					bytebuffer.pack();
					output.write(buffer);
					return true;
				}
			}
		}

		public IByteBuffer encode(ISession session, IByteBuffer data)
		{
			// A null or empty payload still yields a four-byte frame holding size zero.
			int size = data != null ? data.available() : 0;
			IByteBuffer buffer = ByteBufferFactory.getNewByteBuffer();
			buffer.writeInt(size);
			if(data != null && size > 0)
			{
				int pos = buffer.getWritePos();
				int readPos = data.getReadPos();
				buffer.writeByteBuffer(data, size); // write data
				// Restores the caller's read position so data can be read again after encoding.
				data.setReadPos(readPos);
				// Coding starts one byte past the payload start, so the first payload byte is left
				// as written; a 10-byte payload has 9 bytes coded.
				codeKit.coding(buffer, pos + 1, size - 1);
			}
			return buffer;
		}

		protected override void onConnected()
		{
			base.onConnected();
		}

		protected override void onDisconnect()
		{
			base.onDisconnect();
		}

		/// <summary>
		/// process received message
		/// </summary>
		public void processMessage(IByteBuffer data)
		{
			if (data.available() <= 0)
			{
				return;
			}
			try
			{
				// The leading byte selects the module: 0 means a block reply, any other value is a
				// key into services.
				int module = data.readByte();
				if (module == 0)
				{
					onBlock(data);
				}
				else
				{
					IService service = this[module];
					if (service != null)
					{
						service.processMessage(data);
					}
					else
					{
						// Steps back over the module byte so the delegate receives the whole
						// message.
						data.setReadPos(data.getReadPos() - 1);
						if (messageReceived != null)
						{
							messageReceived(this, data);
						}
					}
				}
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogError("[dev.team] Focus_log XXX, " + e.Message);
				UnityEngine.Debug.LogError("[dev.team] Focus_log XXX, " + e.ToString());
			}
		}

		/// <summary>
		/// take the waiting response for a block message and pass the data to it
		/// </summary>
		private void onBlock(IByteBuffer data)
		{
			// Replies whose block id has no waiting callback are dropped.
			int bid = data.readInt();
			if(!responses.ContainsKey(bid))
				return;
			IResponse response = responses[bid];
			responses.Remove(bid);
			int code = data.readShort();
			// For any status other than 200, the read position is stepped back two bytes so
			// onFault also sees the status short.
			if(code == 200)
			{
				response.onSuccess(data);
			}
			else
			{
				data.setReadPos(data.getReadPos() -2);
				response.onFault(data);
			}
		}

		public bool ContainsService(int key)
		{
			return services.ContainsKey(key);
		}

		public IService this[int key]
		{
			get
			{
				// A missing key yields null rather than throwing.
				return ContainsService(key) ? services[key] : null;
			}
			set
			{
				services[key] = value;
			}
		}

		public void sendBlock(IByteBuffer data, IResponse response)
		{
			int bid = getNextId();
			IByteBuffer bytes = ByteBufferFactory.getNewByteBuffer();
			int pos = data.getReadPos();
			// Outgoing block layout: module byte, then the four-byte block id, then the rest of
			// data.
			bytes.writeByte(data.readByte());
			bytes.writeInt(bid);
			bytes.writeByteBuffer(data, data.available());
			data.setReadPos(pos);
			// The callback is stored before sending, so a reply can always find it in responses.
			responses[bid] = response;
			this.send(bytes);
		}

		private int getNextId()
		{
			return blockId++;
		}

		/// <returns> the codeKit </returns>
		public ICodeKit CodeKit
		{
			get
			{
				return codeKit;
			}
			set
			{
				this.codeKit = value;
			}
		}

		/// <returns> the messageReceived </returns>
		public MessageReceived MessageReceivedEvent
		{
			get
			{
				return this.messageReceived;
			}
			set
			{
				this.messageReceived = value;
			}
		}

		public string CodeKey
		{
			get
			{
				return this.codeKit.CodeKey;
			}
			set
			{
				this.codeKit.CodeKey = value;
			}
		}

		public void debugTheData(IByteBuffer data, string suffix)
		{
			StringBuilder bytes = new StringBuilder();
			// Looks at no more than the first 20 raw bytes.
			for(int i = 0;i < Math.Min(20, data.getRawBytes().Length);i++)
			{
				bytes.Append(" ");
				bytes.Append(data.getRawBytes()[i]);
			}
		}

		public delegate void MessageReceived(NetClient client, IByteBuffer data);
	}

}
