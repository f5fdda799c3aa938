using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Collections.Generic;
using SecureCore;
using System.Diagnostics;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;

namespace SecureCore
{
	internal class CryptoHelper
	{
		private static bool fipsChecked;
		private static bool fipsMode;

		internal CryptoHelper()
		{
		}

		private void Reset()
		{
		}

		private delegate void ObjectAction(object o);

		private static List<int> cachedIndices;

		private static int entryPointFlag;

		private object keyBytes;

		private static object signatureKey;

		private static uint[] Md5SineTable;

		private static object payloadLock;

		private static List<string> cachedNames;

		private object ivBytes;

		private static object currentAssembly;

		private static Dictionary<int, int> delegateMap;

		private static object delegateMapLock;

		private static object decryptedPayload;

		private static object emptyPayload;

		static CryptoHelper()
		{
			Md5SineTable = new uint[64]
			{
				3614090360u, 3905402710u, 606105819u, 3250441966u, 4118548399u, 1200080426u, 2821735955u, 4249261313u, 1770035416u, 2336552879u,
				4294925233u, 2304563134u, 1804603682u, 4254626195u, 2792965006u, 1236535329u, 4129170786u, 3225465664u, 643717713u, 3921069994u,
				3593408605u, 38016083u, 3634488961u, 3889429448u, 568446438u, 3275163606u, 4107603335u, 1163531501u, 2850285829u, 4243563512u,
				1735328473u, 2368359562u, 4294588738u, 2272392833u, 1839030562u, 4259657740u, 2763975236u, 1272893353u, 4139469664u, 3200236656u,
				681279174u, 3936430074u, 3572445317u, 76029189u, 3654602809u, 3873151461u, 530742520u, 3299628645u, 4096336452u, 1126891415u,
				2878612391u, 4237533241u, 1700485571u, 2399980690u, 4293915773u, 2240044497u, 1873313359u, 4264355552u, 2734768916u, 1309151649u,
				4149444226u, 3174756917u, 718787259u, 3951481745u
			};
			fipsChecked = false;
			fipsMode = false;
			delegateMap = (Dictionary<int, int>)null;
			delegateMapLock = new object();
			currentAssembly = typeof(CryptoHelper).Assembly;
			emptyPayload = new byte[0];
			signatureKey = null;
			decryptedPayload = new byte[0];
			payloadLock = new object();
			cachedNames = null;
			cachedIndices = null;
			entryPointFlag = 0;
			// A throw here would fail the type initializer and leave the whole class unusable, so
			// any error is swallowed.
			try
			{
				RSACryptoServiceProvider.UseMachineKeyStore = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Managed MD5 giving the same 16-byte digest as the platform provider. data must be a
		/// byte[], and an empty array still hashes one padding block.
		/// </summary>
		internal static byte[] ComputeMd5(object data)
		{
			uint[] words = new uint[16];
			// Padding brings the bit length to 448 mod 512, leaving 64 bits for the length. A
			// message already at 448 gets a full 512 bits, since the 0x80 byte must always be
			// added. Example: 3 bytes get 53 bytes of padding, so paddedLength is 3 + 53 + 8 = 64;
			// 56 bytes get 64 bytes, giving 128.
			uint paddingBits = (uint)(448 - ((Array)data).Length * 8 % 512 + 512) % 512u;
			if (paddingBits == 0)
			{
				paddingBits = 512u;
			}
			ulong messageBits = (ulong)((Array)data).Length * 8uL;
			uint paddedLength = (uint)((long)((Array)data).Length + (long)(ulong)(paddingBits / 8u) + 8);
			byte[] padded = new byte[paddedLength];
			for (int i = 0; i < ((Array)data).Length; i++)
			{
				padded[i] = ((byte[])data)[i];
			}
			// The padding starts with a single 1 bit; the remaining padding bytes are already
			// zero.
			padded[((Array)data).Length] |= 128;
			// The length in bits fills the last 8 bytes, least significant byte first.
			for (int byteIndex = 8; byteIndex > 0; byteIndex--)
			{
				padded[(long)(ulong)paddedLength - (long)byteIndex] = (byte)((messageBits >> (8 - byteIndex) * 8) & 0xFF);
			}
			uint wordCount = (uint)(padded.Length * 8) / 32u;
			uint stateA = 1732584193u;
			uint stateB = 4023233417u;
			uint stateC = 2562383102u;
			uint stateD = 271733878u;
			for (uint blockIndex = 0u; blockIndex < wordCount / 16u; blockIndex++)
			{
				uint blockOffset = blockIndex << 6;
				// wordOffset runs 0, 4, …, 60, loading the 16 little-endian words of the 64-byte
				// block.
				for (uint wordOffset = 0u; wordOffset < 61u; wordOffset += 4)
				{
					words[(int)wordOffset >> 2] = ((uint)padded[(int)blockOffset + ((int)wordOffset + 3)] << 24) | ((uint)padded[(int)blockOffset + ((int)wordOffset + 2)] << 16) | ((uint)padded[(int)blockOffset + ((int)wordOffset + 1)] << 8) | padded[(int)(blockOffset + wordOffset)];
				}
				// The block's starting state is kept and added back after the 64 steps.
				uint savedA = stateA;
				uint savedB = stateB;
				uint savedC = stateC;
				uint savedD = stateD;
				// The rotation of A, B, C, D between calls, the word order and the shifts form
				// MD5's fixed schedule. Changing any of them changes every digest.
				RoundF(ref stateA, stateB, stateC, stateD, 0u, 7, 1u, words);
				RoundF(ref stateD, stateA, stateB, stateC, 1u, 12, 2u, words);
				RoundF(ref stateC, stateD, stateA, stateB, 2u, 17, 3u, words);
				RoundF(ref stateB, stateC, stateD, stateA, 3u, 22, 4u, words);
				RoundF(ref stateA, stateB, stateC, stateD, 4u, 7, 5u, words);
				RoundF(ref stateD, stateA, stateB, stateC, 5u, 12, 6u, words);
				RoundF(ref stateC, stateD, stateA, stateB, 6u, 17, 7u, words);
				RoundF(ref stateB, stateC, stateD, stateA, 7u, 22, 8u, words);
				RoundF(ref stateA, stateB, stateC, stateD, 8u, 7, 9u, words);
				RoundF(ref stateD, stateA, stateB, stateC, 9u, 12, 10u, words);
				RoundF(ref stateC, stateD, stateA, stateB, 10u, 17, 11u, words);
				RoundF(ref stateB, stateC, stateD, stateA, 11u, 22, 12u, words);
				RoundF(ref stateA, stateB, stateC, stateD, 12u, 7, 13u, words);
				RoundF(ref stateD, stateA, stateB, stateC, 13u, 12, 14u, words);
				RoundF(ref stateC, stateD, stateA, stateB, 14u, 17, 15u, words);
				RoundF(ref stateB, stateC, stateD, stateA, 15u, 22, 16u, words);
				RoundG(ref stateA, stateB, stateC, stateD, 1u, 5, 17u, words);
				RoundG(ref stateD, stateA, stateB, stateC, 6u, 9, 18u, words);
				RoundG(ref stateC, stateD, stateA, stateB, 11u, 14, 19u, words);
				RoundG(ref stateB, stateC, stateD, stateA, 0u, 20, 20u, words);
				RoundG(ref stateA, stateB, stateC, stateD, 5u, 5, 21u, words);
				RoundG(ref stateD, stateA, stateB, stateC, 10u, 9, 22u, words);
				RoundG(ref stateC, stateD, stateA, stateB, 15u, 14, 23u, words);
				RoundG(ref stateB, stateC, stateD, stateA, 4u, 20, 24u, words);
				RoundG(ref stateA, stateB, stateC, stateD, 9u, 5, 25u, words);
				RoundG(ref stateD, stateA, stateB, stateC, 14u, 9, 26u, words);
				RoundG(ref stateC, stateD, stateA, stateB, 3u, 14, 27u, words);
				RoundG(ref stateB, stateC, stateD, stateA, 8u, 20, 28u, words);
				RoundG(ref stateA, stateB, stateC, stateD, 13u, 5, 29u, words);
				RoundG(ref stateD, stateA, stateB, stateC, 2u, 9, 30u, words);
				RoundG(ref stateC, stateD, stateA, stateB, 7u, 14, 31u, words);
				RoundG(ref stateB, stateC, stateD, stateA, 12u, 20, 32u, words);
				RoundH(ref stateA, stateB, stateC, stateD, 5u, 4, 33u, words);
				RoundH(ref stateD, stateA, stateB, stateC, 8u, 11, 34u, words);
				RoundH(ref stateC, stateD, stateA, stateB, 11u, 16, 35u, words);
				RoundH(ref stateB, stateC, stateD, stateA, 14u, 23, 36u, words);
				RoundH(ref stateA, stateB, stateC, stateD, 1u, 4, 37u, words);
				RoundH(ref stateD, stateA, stateB, stateC, 4u, 11, 38u, words);
				RoundH(ref stateC, stateD, stateA, stateB, 7u, 16, 39u, words);
				RoundH(ref stateB, stateC, stateD, stateA, 10u, 23, 40u, words);
				RoundH(ref stateA, stateB, stateC, stateD, 13u, 4, 41u, words);
				RoundH(ref stateD, stateA, stateB, stateC, 0u, 11, 42u, words);
				RoundH(ref stateC, stateD, stateA, stateB, 3u, 16, 43u, words);
				RoundH(ref stateB, stateC, stateD, stateA, 6u, 23, 44u, words);
				RoundH(ref stateA, stateB, stateC, stateD, 9u, 4, 45u, words);
				RoundH(ref stateD, stateA, stateB, stateC, 12u, 11, 46u, words);
				RoundH(ref stateC, stateD, stateA, stateB, 15u, 16, 47u, words);
				RoundH(ref stateB, stateC, stateD, stateA, 2u, 23, 48u, words);
				RoundI(ref stateA, stateB, stateC, stateD, 0u, 6, 49u, words);
				RoundI(ref stateD, stateA, stateB, stateC, 7u, 10, 50u, words);
				RoundI(ref stateC, stateD, stateA, stateB, 14u, 15, 51u, words);
				RoundI(ref stateB, stateC, stateD, stateA, 5u, 21, 52u, words);
				RoundI(ref stateA, stateB, stateC, stateD, 12u, 6, 53u, words);
				RoundI(ref stateD, stateA, stateB, stateC, 3u, 10, 54u, words);
				RoundI(ref stateC, stateD, stateA, stateB, 10u, 15, 55u, words);
				RoundI(ref stateB, stateC, stateD, stateA, 1u, 21, 56u, words);
				RoundI(ref stateA, stateB, stateC, stateD, 8u, 6, 57u, words);
				RoundI(ref stateD, stateA, stateB, stateC, 15u, 10, 58u, words);
				RoundI(ref stateC, stateD, stateA, stateB, 6u, 15, 59u, words);
				RoundI(ref stateB, stateC, stateD, stateA, 13u, 21, 60u, words);
				RoundI(ref stateA, stateB, stateC, stateD, 4u, 6, 61u, words);
				RoundI(ref stateD, stateA, stateB, stateC, 11u, 10, 62u, words);
				RoundI(ref stateC, stateD, stateA, stateB, 2u, 15, 63u, words);
				RoundI(ref stateB, stateC, stateD, stateA, 9u, 21, 64u, words);
				stateA += savedA;
				stateB += savedB;
				stateC += savedC;
				stateD += savedD;
			}
			// The digest is stateA to stateD in turn, each in the byte order BitConverter
			// produces.
			byte[] digest = new byte[16];
			Array.Copy(BitConverter.GetBytes(stateA), 0, digest, 0, 4);
			Array.Copy(BitConverter.GetBytes(stateB), 0, digest, 4, 4);
			Array.Copy(BitConverter.GetBytes(stateC), 0, digest, 8, 4);
			Array.Copy(BitConverter.GetBytes(stateD), 0, digest, 12, 4);
			return digest;
		}

		/// <summary>
		/// step is 1-based and picks Md5SineTable[step - 1]. The same holds for RoundG, RoundH and
		/// RoundI.
		/// </summary>
		private static void RoundF(ref uint state, uint b, uint c, uint d, uint wordIndex, ushort shift, uint step, object words)
		{
			state = b + RotateLeft(state + ((b & c) | (~b & d)) + ((uint[])words)[wordIndex] + Md5SineTable[step - 1], shift);
		}

		private static void RoundG(ref uint state, uint b, uint c, uint d, uint wordIndex, ushort shift, uint step, object words)
		{
			state = b + RotateLeft(state + ((b & d) | (c & ~d)) + ((uint[])words)[wordIndex] + Md5SineTable[step - 1], shift);
		}

		private static void RoundH(ref uint state, uint b, uint c, uint d, uint wordIndex, ushort shift, uint step, object words)
		{
			state = b + RotateLeft(state + (b ^ c ^ d) + ((uint[])words)[wordIndex] + Md5SineTable[step - 1], shift);
		}

		private static void RoundI(ref uint state, uint b, uint c, uint d, uint wordIndex, ushort shift, uint step, object words)
		{
			state = b + RotateLeft(state + (c ^ (b | ~d)) + ((uint[])words)[wordIndex] + Md5SineTable[step - 1], shift);
		}

		private static uint RotateLeft(uint value, ushort shift)
		{
			// Callers pass shifts from 4 to 23.
			return (value >> 32 - shift) | (value << shift);
		}

		/// <summary>
		/// Both branches return the MD5 digest. The managed one is used when IsFipsMode reports the
		/// provider unusable or FIPS enforced.
		/// </summary>
		internal static byte[] HashData(object data)
		{
			if (!IsFipsMode())
			{
				MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
				return mD5CryptoServiceProvider.ComputeHash((byte[])data);
			}
			return ComputeMd5(data);
		}

		private static void EnableMachineKeyStore()
		{
			try
			{
				RSACryptoServiceProvider.UseMachineKeyStore = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The probe runs on the first call only, and the result is then reused.
		/// </summary>
		internal static bool IsFipsMode()
		{
			if (!fipsChecked)
			{
				CheckFipsPolicy();
				fipsChecked = true;
			}
			return fipsMode;
		}

		internal byte[] GetPaddingBytes()
		{
			_ = "N8jQbtoq3JANRU9".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		internal byte[] GetSaltBytes()
		{
			_ = "1CetEsl1TQwPUzVVV8ntz".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		internal byte[] GetNonceBytes()
		{
			_ = "r7K6YVEyp1SrPAaua".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		internal byte[] GetMarkerBytes()
		{
			_ = "mrFcxdccyx6aoBIW".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		/// <summary>
		/// Fills every static non-public field of the given type with a delegate to the method
		/// listed for that field in the embedded table. The table is read and decoded once and
		/// shared by all types; later calls only bind fields.
		/// </summary>
		public static void InitializeDelegates(RuntimeTypeHandle e)
		{
			try
			{
				Type type = Type.GetTypeFromHandle(e);
				if (delegateMap == null)
				{
					lock (delegateMapLock)
					{
						Dictionary<int, int> dictionary = new Dictionary<int, int>();
						BinaryReader binaryReader = new BinaryReader(typeof(CryptoHelper).Assembly.GetManifestResourceStream("WZEI3q7TDhiWHtxHHl.09kOIm9kpJ23Mjayrh"));
						binaryReader.BaseStream.Position = 0L;
						byte[] data = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
						binaryReader.Close();
						if (data.Length != 0)
						{
							// The data is decoded in 4-byte little-endian words, and a final 1–3
							// byte tail is handled separately. Example: 10 bytes make 2 full words
							// plus a 2-byte tail, so blockCount is 3.
							int tailLength = data.Length % 4;
							int blockCount = data.Length / 4;
							byte[] decoded = new byte[data.Length];
							uint keyStream = 0u;
							uint value = 0u;
							if (tailLength > 0)
							{
								blockCount++;
							}
							for (int i = 0; i < blockCount; i++)
							{
								int offset = i * 4;
								uint mask = 255u;
								int shift = 0;
								bool isTail = i == blockCount - 1 && tailLength > 0;
								if (isTail)
								{
									value = 0u;
									// The tail is packed from the end backward, which puts the
									// first tail byte lowest, so the unpacking below restores the
									// original order. Example: tail bytes 0x11, 0x22 give value
									// 0x2211.
									for (int j = 0; j < tailLength; j++)
									{
										if (j > 0)
										{
											value <<= 8;
										}
										value |= data[data.Length - (1 + j)];
									}
								}
								else
								{
									value = ((uint)data[offset + 3] << 24) | ((uint)data[offset + 2] << 16) | ((uint)data[offset + 1] << 8) | data[offset];
								}
								keyStream += GetDelegateKeyStep(keyStream);
								uint mixed = keyStream ^ value;
								if (isTail)
								{
									for (int j = 0; j < tailLength; j++)
									{
										if (j > 0)
										{
											mask <<= 8;
											shift += 8;
										}
										decoded[offset + j] = (byte)((mixed & mask) >> shift);
									}
								}
								else
								{
									decoded[offset] = (byte)(mixed & 0xFF);
									decoded[offset + 1] = (byte)((mixed & 0xFF00) >> 8);
									decoded[offset + 2] = (byte)((mixed & 0xFF0000u) >> 16);
									decoded[offset + 3] = (byte)((mixed & 0xFF000000u) >> 24);
								}
							}
							data = decoded;
							// Each entry is 8 bytes: a field token, then a method token, both
							// little-endian Int32. Bytes short of a full entry are ignored, and a
							// duplicate field token makes Add throw.
							int entryCount = data.Length / 8;
							BinaryResourceReader reader = new BinaryResourceReader(new MemoryStream(data));
							for (int i = 0; i < entryCount; i++)
							{
								int fieldToken = reader.ReadInt322();
								int methodToken = reader.ReadInt322();
								dictionary.Add(fieldToken, methodToken);
							}
							reader.CloseReader();
						}
						delegateMap = dictionary;
					}
				}
				foreach (FieldInfo fieldInfo in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField))
				{
					// Every static non-public field of the type needs an entry, otherwise the
					// indexer throws KeyNotFoundException.
					int methodToken = delegateMap[fieldInfo.MetadataToken];
					// Bit 30 of the stored token selects callvirt and is cleared to recover the
					// token itself.
					bool isVirtual = (methodToken & 0x40000000) > 0;
					methodToken &= 0x3FFFFFFF;
					// The type's generic arguments are passed so that a method on a generic type
					// binds to this instantiation.
					MethodInfo methodInfo = (MethodInfo)typeof(CryptoHelper).Module.ResolveMethod(methodToken, type.GetGenericArguments(), new Type[0]);
					if (methodInfo.IsStatic)
					{
						// Static targets need no stub and are bound directly to the field's
						// delegate type.
						fieldInfo.SetValue(null, Delegate.CreateDelegate(fieldInfo.FieldType, methodInfo));
						continue;
					}
					ParameterInfo[] parameters = methodInfo.GetParameters();
					// Instance targets get a stub whose first parameter is the receiver, hence one
					// more argument than the method declares.
					int argumentCount = parameters.Length + 1;
					Type[] argumentTypes = new Type[argumentCount];
					if (methodInfo.DeclaringType.IsValueType)
					{
						// A value-type receiver is passed by reference so the call acts on the
						// caller's instance, not a copy.
						argumentTypes[0] = methodInfo.DeclaringType.MakeByRefType();
					}
					else
					{
						argumentTypes[0] = Type.GetTypeFromHandle(MetadataAccess.MetadataHandles.GetTypeHandle(16777240));
					}
					for (int i = 0; i < parameters.Length; i++)
					{
						argumentTypes[i + 1] = parameters[i].ParameterType;
					}
					// The stub is owned by type and skips visibility checks, so it can call
					// non-public methods.
					DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, methodInfo.ReturnType, argumentTypes, type, true);
					ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
					// Arguments are reloaded in order. Indexes 0 to 3 have short opcodes, and
					// later ones use Ldarg_S.
					for (int i = 0; i < argumentCount; i++)
					{
						switch (i)
						{
						case 0:
							iLGenerator.Emit(OpCodes.Ldarg_0);
							break;
						case 1:
							iLGenerator.Emit(OpCodes.Ldarg_1);
							break;
						case 2:
							iLGenerator.Emit(OpCodes.Ldarg_2);
							break;
						case 3:
							iLGenerator.Emit(OpCodes.Ldarg_3);
							break;
						default:
							iLGenerator.Emit(OpCodes.Ldarg_S, (byte)i);
							break;
						}
					}
					// The tail prefix must come directly before the call, with ret directly after,
					// so the order of these three emits is fixed.
					iLGenerator.Emit(OpCodes.Tailcall);
					iLGenerator.Emit(isVirtual ? OpCodes.Callvirt : OpCodes.Call, methodInfo);
					iLGenerator.Emit(OpCodes.Ret);
					fieldInfo.SetValue(null, dynamicMethod.CreateDelegate(fieldInfo.FieldType));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private static uint GetDelegateKeyStep(uint value)
		{
			return 0u;
		}

		internal static void CheckDebugger()
		{
			// Throws a plain Exception whenever a managed debugger is attached.
			if (Debugger.IsAttached)
			{
				throw new Exception("Debugger Detected");
			}
		}

		private static int GetDefaultValue()
		{
			return 5;
		}

		internal static void CheckFipsPolicy()
		{
			// If the MD5 provider cannot be created, FIPS mode is assumed and the policy flag is
			// not read.
			try
			{
				new MD5CryptoServiceProvider();
			}
			catch
			{
				fipsMode = true;
				return;
			}
			// If reading the policy flag throws, fipsMode stays false.
			try
			{
				fipsMode = CryptoConfig.AllowOnlyFipsAlgorithms;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns AES under FIPS, otherwise Rijndael, falling back to AES if Rijndael cannot be
		/// created. Both default to a 16-byte block, CBC and PKCS7, so callers must supply a
		/// 16-byte IV.
		/// </summary>
		internal static SymmetricAlgorithm CreateSymmetricAlgorithm()
		{
			SymmetricAlgorithm symmetricAlgorithm = null;
			if (IsFipsMode())
			{
				return new AesCryptoServiceProvider();
			}
			try
			{
				return new RijndaelManaged();
			}
			catch
			{
				return new AesCryptoServiceProvider();
			}
		}

		private byte[] GetEmptyKey()
		{
			return null;
		}

		private byte[] GetEmptyIv()
		{
			return null;
		}

		/// <summary>
		/// Hashes count bytes from the current position in pieces no larger than buffer. Example:
		/// 100000 bytes with a 65536-byte buffer hash as 65536, then 34464; a count of 0 hashes
		/// nothing.
		/// </summary>
		internal static void HashStreamBlocks(object hashAlgorithm, object stream, uint count, object buffer)
		{
			while (count > 0)
			{
				int chunk = (int)((count > (uint)((Array)buffer).Length) ? ((uint)((Array)buffer).Length) : count);
				((Stream)stream).Read((byte[])buffer, 0, chunk);
				HashBlock(hashAlgorithm, buffer, 0, chunk);
				count -= (uint)chunk;
			}
		}

		/// <summary>
		/// TransformBlock copies input to output unchanged, so reusing buffer as the output changes
		/// nothing.
		/// </summary>
		internal static void HashBlock(object hashAlgorithm, object buffer, int offset, int count)
		{
			((HashAlgorithm)hashAlgorithm).TransformBlock((byte[])buffer, offset, count, (byte[])buffer, offset);
		}

		/// <summary>
		/// Maps an RVA to a file offset through the section whose virtual range contains it.
		/// Example: a section at virtual 0x2000 with raw data at 0x400 maps RVA 0x2050 to 0x450.
		/// Returns 0 when no section contains the RVA.
		/// </summary>
		internal static uint ResolveRva(uint rva, int sectionCount, long sectionTable, object reader)
		{
			for (int i = 0; i < sectionCount; i++)
			{
				((BinaryReader)reader).BaseStream.Position = sectionTable + (i * 40 + 8);
				uint virtualSize = ((BinaryReader)reader).ReadUInt32();
				uint virtualAddress = ((BinaryReader)reader).ReadUInt32();
				((BinaryReader)reader).ReadUInt32();
				uint rawPointer = ((BinaryReader)reader).ReadUInt32();
				if (virtualAddress <= rva && rva < virtualAddress + virtualSize)
				{
					return rawPointer + rva - virtualAddress;
				}
			}
			return 0u;
		}

		internal static void VerifyAssemblySignature()
		{
			// The check runs at most once per process. signatureKey is set before any outcome, so
			// later calls return immediately, even after an early return.
			if (signatureKey != null)
			{
				return;
			}
			SetMachineKeyStore(true);
			signatureKey = new RSACryptoServiceProvider();
			string location = (string)GetAssemblyLocationPath(GetTypeFromHandle(typeof(CryptoHelper).TypeHandle).Assembly);
			// An empty Location, as for an assembly loaded from bytes, ends the check here without
			// hashing or throwing.
			if (location == null || GetStringLength(location) == 0)
			{
				return;
			}
			HashAlgorithm hashAlgorithm = null;
			string hashOid = null;
			try
			{
				hashAlgorithm = (HashAlgorithm)CreateSha1();
				hashOid = (string)MapNameToOid("SHA1");
				if (!FileExists(location))
				{
					return;
				}
			}
			catch
			{
				// Failure to create SHA-1 or to map its OID also ends the check without an error.
				return;
			}
			bool tampered = false;
			try
			{
				// The resource holds the RSA key XML encrypted in CBC mode. A decryption or
				// parsing failure is treated as a tampered file.
				BinaryResourceReader resourceReader = new BinaryResourceReader((Stream)GetManifestResource(currentAssembly, "6lLF0IHHE9QAVsNDon.Mw0YZVWrO1iAwbsUpj"));
				SetStreamPosition(GetBaseStream(resourceReader), 0L);
				byte[] encryptedKey = (byte[])ReadBytesFrom(resourceReader, (int)GetStreamLength(GetBaseStream(resourceReader)));
				byte[] rgbKey = new byte[32];
				byte[] rgbIV = new byte[16];
				SymmetricAlgorithm obj = (SymmetricAlgorithm)CreateCipher();
				SetCipherMode(obj, CipherMode.CBC);
				ICryptoTransform transform = (ICryptoTransform)CreateDecryptor2(obj, rgbKey, rgbIV);
				Stream stream = (Stream)CreateOutputStream();
				CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write);
				WriteToStream(cryptoStream, encryptedKey, 0, encryptedKey.Length);
				// FlushFinalBlock must run before the memory stream is read, or the last block
				// would be missing.
				FlushCryptoStream(cryptoStream);
				LoadRsaFromXml(signatureKey, DecodeString(GetUtf8Encoding(), GetStreamBytes(stream)));
				CloseStream(stream);
				CloseStream(cryptoStream);
				CloseReader(resourceReader);
			}
			catch
			{
				tampered = true;
			}
			if (!tampered)
			{
				BinaryReader binaryReader = null;
				try
				{
					FileStream fileStream = new FileStream(location, FileMode.Open, FileAccess.Read, FileShare.Read);
					binaryReader = new BinaryReader(fileStream);
					byte[] buffer = new byte[65536];
					// The first 152 bytes are hashed unchanged. The fixed offsets below (134 for
					// the section count, 152 for the optional header) assume the PE signature
					// starts at file offset 128, with 128 + 4 + 20 = 152.
					CopyBlocks(hashAlgorithm, fileStream, 152u, buffer);
					// The two bytes at offset 152 are the optional-header magic. 523 (0x20B) marks
					// PE32+, and any other value is taken as PE32.
					bool isPe32 = ReadUInt16From(binaryReader) != 523;
					// These are the optional-header bytes before the data directories: 96 for PE32
					// and 112 for PE32+.
					int headerLength = isPe32 ? 96 : 112;
					SetStreamPosition(fileStream, 152L);
					ReadIntoBuffer(fileStream, buffer, 0, headerLength);
					// Offset 64 of the optional header is the CheckSum in both formats. It is
					// zeroed so the hash does not depend on the stored checksum.
					buffer[64] = 0;
					buffer[65] = 0;
					buffer[66] = 0;
					buffer[67] = 0;
					HashBuffer(hashAlgorithm, buffer, 0, headerLength);
					// These 128 bytes are the 16 data-directory entries, 8 bytes each.
					ReadIntoBuffer(fileStream, buffer, 0, 128);
					// Bytes 32 to 39 are directory entry 4, the certificate table. It is zeroed so
					// an Authenticode signature added later leaves the hash unchanged.
					for (int i = 32; i < 40; i++)
					{
						buffer[i] = 0;
					}
					HashBuffer(hashAlgorithm, buffer, 0, 128);
					// The section table follows the data directories directly, so the current
					// position is its start.
					long sectionTable = GetStreamPosition(fileStream);
					SetStreamPosition(fileStream, 134L);
					int sectionCount = ReadUInt16From(binaryReader);
					SetStreamPosition(fileStream, sectionTable);
					// Each section header is 40 bytes, so 3 sections hash 120 bytes.
					CopyBlocks(hashAlgorithm, fileStream, (uint)(sectionCount * 40), buffer);
					long sectionsEnd = GetStreamPosition(fileStream);
					// Directory entry 14 (the CLI header) sits 14 × 8 = 112 bytes into the
					// directories. That gives 152 + 96 + 112 = 360 for PE32 and 152 + 112 + 112 =
					// 376 for PE32+.
					SetStreamPosition(fileStream, isPe32 ? 360L : 376L);
					uint cliHeader = ResolveRvaFromReader(ReadUInt32From(binaryReader), sectionCount, sectionTable, binaryReader);
					// Offset 32 of the CLI header holds the RVA and size of the strong-name
					// signature blob.
					SetStreamPosition(fileStream, cliHeader + 32u);
					uint signatureRva = ReadUInt32From(binaryReader);
					uint signatureSize = ReadUInt32From(binaryReader);
					long signatureStart = ResolveRvaFromReader(signatureRva, sectionCount, sectionTable, binaryReader);
					long signatureEnd = signatureStart + signatureSize;
					SetStreamPosition(fileStream, sectionsEnd);
					// Section raw data is hashed in table order, leaving out the signature blob,
					// since it cannot cover its own bytes. Example: a section at offset 0x200 with
					// 0x1000 raw bytes and a signature at 0x800–0x880 hashes 0x600 bytes, skips
					// 0x80, then hashes the last 0x980.
					for (int i = 0; i < sectionCount; i++)
					{
						// Offset 16 in a section header is SizeOfRawData, followed by
						// PointerToRawData at 20.
						SetStreamPosition(fileStream, sectionTable + i * 40 + 16L);
						uint remaining = ReadUInt32From(binaryReader);
						uint rawPointer = ReadUInt32From(binaryReader);
						SetStreamPosition(fileStream, rawPointer);
						while (remaining > 0u)
						{
							long position = GetStreamPosition(fileStream);
							if (signatureStart <= position && position < signatureEnd)
							{
								uint skip = (uint)(signatureEnd - position);
								// If the signature reaches the end of this section or beyond,
								// nothing more of the section is hashed.
								if (skip >= remaining)
								{
									break;
								}
								remaining -= skip;
								SetStreamPosition(fileStream, GetStreamPosition(fileStream) + skip);
							}
							else if (position >= signatureEnd)
							{
								CopyBlocks(hashAlgorithm, fileStream, remaining, buffer);
								break;
							}
							else
							{
								uint chunk = (uint)MinLong(signatureStart - position, remaining);
								CopyBlocks(hashAlgorithm, fileStream, chunk, buffer);
								remaining -= chunk;
							}
						}
					}
					// Every byte already went through TransformBlock. The empty final block only
					// closes the hash so that Hash can be read.
					FinalizeHash(hashAlgorithm, new byte[0], 0, 0);
					SetStreamPosition(fileStream, signatureStart);
					byte[] signature = (byte[])ReadBytesFromReader(binaryReader, (int)signatureSize);
					// The signature blob is stored least significant byte first, while VerifyHash
					// takes big-endian order.
					Array.Reverse(signature);
					tampered = !VerifySignature(signatureKey, GetHashValue(hashAlgorithm), hashOid, signature);
				}
				catch
				{
					// Any read or parse error here counts as tampering, the same as a failed
					// signature.
					tampered = true;
				}
				try
				{
					if (binaryReader != null)
					{
						CloseBinaryReader(binaryReader);
					}
				}
				catch
				{
				}
			}
			if (tampered)
			{
				throw new Exception((string)ConcatStrings(GetNameProperty(GetAssemblyName(GetTypeFromHandle(typeof(CryptoHelper).TypeHandle).Assembly)), " is tampered."));
			}
		}

		private static MemoryStream CreateMemoryStream()
		{
			return new MemoryStream();
		}

		private static byte[] ReadAllFileBytes(object path)
		{
			byte[] array;
			using (var fileStream = new FileStream((string)path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int offset = 0;
				int remaining = (int)fileStream.Length;
				array = new byte[remaining];
				// Read may return fewer bytes than asked, so this loops until the whole length is
				// in.
				while (remaining > 0)
				{
					int read = fileStream.Read(array, offset, remaining);
					offset += read;
					remaining -= read;
				}
			}
			return array;
		}

		internal static object GetAssemblyLocation(object assembly)
		{
			try
			{
				if (File.Exists(((Assembly)assembly).Location))
				{
					return ((Assembly)assembly).Location;
				}
			}
			catch
			{
			}
			try
			{
				if (File.Exists(((Assembly)assembly).GetName().CodeBase.ToString().Replace("file:///", "")))
				{
					return ((Assembly)assembly).GetName().CodeBase.ToString().Replace("file:///", "");
				}
			}
			catch
			{
			}
			try
			{
				if (File.Exists(assembly.GetType().GetProperty("Location").GetValue(assembly, new object[0]).ToString()))
				{
					return assembly.GetType().GetProperty("Location").GetValue(assembly, new object[0])
						.ToString();
				}
			}
			catch
			{
			}
			return "";
		}

		private static byte[] ToByteArray(object stream)
		{
			return ((MemoryStream)stream).ToArray();
		}

		internal byte[] GetHeaderBytes()
		{
			_ = "1fmcOrYN1Q0SwLqYm".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		internal byte[] GetFooterBytes()
		{
			_ = "v8QMrPjxS8MoSRCUcCrswu".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void LoadEncryptedPayload(object stream)
		{
			using BinaryReader binaryReader = new BinaryReader((Stream)stream);
			binaryReader.BaseStream.Position = 0L;
			byte[] payload = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
			byte[] key = new CryptoHelper().GetKeyBytes();
			byte[] iv = new CryptoHelper().GetIvBytes();
			if (((Assembly)currentAssembly).EntryPoint == null)
			{
				entryPointFlag = 80;
			}
			// Replaces any earlier decryptedPayload with the transform of the whole stream.
			decryptedPayload = new CryptoHelper(key, iv).XorTransform(payload);
		}

		private CryptoHelper(byte[] key, byte[] iv)
		{
			keyBytes = key;
			ivBytes = iv;
		}

		/// <summary>
		/// XORs data with a keystream that depends only on the key and the word index, never on the
		/// data, so a second pass with the same key restores the input.
		/// </summary>
		private byte[] XorTransform(byte[] data)
		{
			// Empty input returns before the key is touched.
			if (data.Length == 0)
			{
				return new byte[0];
			}
			int tailLength = data.Length % 4;
			int blockCount = data.Length / 4;
			byte[] result = new byte[data.Length];
			// keyBytes must hold at least 4 bytes. Only whole 4-byte words are used, in turn: a
			// 32-byte key gives 8 words, and block 8 uses word 0 again.
			int keyWordCount = ((Array)keyBytes).Length / 4;
			uint keyStream = 0u;
			uint keyWord = 0u;
			uint value = 0u;
			if (tailLength > 0)
			{
				blockCount++;
			}
			uint index = 0u;
			for (int i = 0; i < blockCount; i++)
			{
				int keyWordIndex = i % keyWordCount;
				int offset = i * 4;
				index = (uint)(keyWordIndex * 4);
				keyWord = ((uint)((byte[])keyBytes)[(int)index + 3] << 24) | ((uint)((byte[])keyBytes)[(int)index + 2] << 16) | ((uint)((byte[])keyBytes)[(int)index + 1] << 8) | ((byte[])keyBytes)[(int)index];
				if (i == blockCount - 1 && tailLength > 0)
				{
					value = 0u;
					uint mask = 255u;
					int shift = 0;
					for (int j = 0; j < tailLength; j++)
					{
						if (j > 0)
						{
							value <<= 8;
						}
						value |= data[data.Length - (1 + j)];
					}
					// keyStream accumulates: each block adds its key word, then the value
					// NextKeyStream derives from the running total.
					keyStream += keyWord;
					keyStream += NextKeyStream(keyStream);
					uint mixedTail = keyStream ^ value;
					for (int j = 0; j < tailLength; j++)
					{
						if (j > 0)
						{
							mask <<= 8;
							shift += 8;
						}
						result[offset + j] = (byte)((mixedTail & mask) >> shift);
					}
					continue;
				}
				index = (uint)offset;
				value = ((uint)data[(int)index + 3] << 24) | ((uint)data[(int)index + 2] << 16) | ((uint)data[(int)index + 1] << 8) | data[(int)index];
				keyStream += keyWord;
				keyStream += NextKeyStream(keyStream);
				uint mixed = keyStream ^ value;
				result[offset] = (byte)(mixed & 0xFF);
				result[offset + 1] = (byte)((mixed & 0xFF00) >> 8);
				result[offset + 2] = (byte)((mixed & 0xFF0000) >> 16);
				result[offset + 3] = (byte)((mixed & 0xFF000000u) >> 24);
			}
			return result;
		}

		/// <summary>
		/// The result depends only on seed; every other input is a constant.
		/// </summary>
		private uint NextKeyStream(uint seed)
		{
			uint value = seed;
			uint first = 973202305u;
			int discardSeed = 668931134;
			uint second = 1582787682u;
			uint third = 1577548636u;
			uint fourth = 332884210u;
			ulong firstModulus = third * 1313243236u;
			// Setting the low bit keeps this modulus nonzero for the % below.
			firstModulus |= 1;
			second = (uint)(second * second % firstModulus);
			ulong secondModulus = 1907532890u * third;
			// A zero modulus is replaced by ulong.MaxValue so the % never divides by zero.
			if (secondModulus == 0)
			{
				secondModulus--;
			}
			_ = (uint)(discardSeed * discardSeed) % secondModulus;
			first = (uint)(18446744073207225482uL - second);
			ulong thirdModulus = second * 183835789u;
			thirdModulus |= 1;
			third = (uint)(third * third % thirdModulus);
			uint rotated = ((fourth >> 6) | (fourth << 26)) ^ second;
			uint lowNibbles = rotated & 0xF0F0F0F;
			fourth = ((rotated & 0xF0F0F0F0u) >> 4) | (lowNibbles << 4);
			value ^= value << 3;
			value += first;
			value ^= value << 11;
			value += third;
			value ^= value >> 27;
			value += fourth;
			value = ((first << 11) - second ^ third) - value;
			return value;
		}

		/// <summary>
		/// Invalid Base64 throws FormatException. An odd byte count leaves a trailing U+FFFD.
		/// </summary>
		internal static string FromBase64Unicode(object text)
		{
			_ = "SEkbBgZfwUxgBY4q6e".Trim();
			byte[] bytes = Convert.FromBase64String((string)text);
			return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
		}

		private static byte[] DecryptBytes(object data)
		{
			return new CryptoHelper(new byte[32], new byte[16]).XorTransform((byte[])data);
		}

		private byte[] GetIvBytes()
		{
			_ = "n1rX5jqJl5k8M8in".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		private byte[] GetKeyBytes()
		{
			_ = "ns1ElTtE8ff0idFudMk".Length;
			return new byte[2]
			{
				1,
				2
			};
		}

		internal static void SetMachineKeyStore(bool useMachineKeyStore)
		{
			RSACryptoServiceProvider.UseMachineKeyStore = useMachineKeyStore;
		}

		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetAssemblyLocationPath(object assembly)
		{
			return ((Assembly)assembly).Location;
		}

		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		internal static object CreateSha1()
		{
			return SHA1.Create();
		}

		internal static object MapNameToOid(object name)
		{
			return CryptoConfig.MapNameToOID((string)name);
		}

		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		internal static object GetManifestResource(object assembly, object name)
		{
			return ((Assembly)assembly).GetManifestResourceStream((string)name);
		}

		internal static object GetBaseStream(object reader)
		{
			return ((BinaryResourceReader)reader).Stream();
		}

		internal static void SetStreamPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		internal static long GetStreamLength(object stream)
		{
			return ((Stream)stream).Length;
		}

		internal static object ReadBytesFrom(object reader, int count)
		{
			return ((BinaryResourceReader)reader).ReadBytes2(count);
		}

		internal static object CreateCipher()
		{
			return CreateSymmetricAlgorithm();
		}

		internal static void SetCipherMode(object algorithm, CipherMode mode)
		{
			((SymmetricAlgorithm)algorithm).Mode = mode;
		}

		internal static object CreateDecryptor2(object algorithm, object key, object iv)
		{
			return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
		}

		internal static object CreateOutputStream()
		{
			return CreateMemoryStream();
		}

		internal static void WriteToStream(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}

		internal static void FlushCryptoStream(object stream)
		{
			((CryptoStream)stream).FlushFinalBlock();
		}

		internal static object GetUtf8Encoding()
		{
			return Encoding.UTF8;
		}

		internal static object GetStreamBytes(object stream)
		{
			return ToByteArray(stream);
		}

		internal static object DecodeString(object encoding, object bytes)
		{
			return ((Encoding)encoding).GetString((byte[])bytes);
		}

		internal static void LoadRsaFromXml(object algorithm, object xml)
		{
			((AsymmetricAlgorithm)algorithm).FromXmlString((string)xml);
		}

		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		internal static void CloseReader(object reader)
		{
			((BinaryResourceReader)reader).CloseReader();
		}

		internal static void CopyBlocks(object hashAlgorithm, object stream, uint count, object buffer)
		{
			CryptoHelper.HashStreamBlocks(hashAlgorithm, stream, count, buffer);
		}

		internal static ushort ReadUInt16From(object reader)
		{
			return ((BinaryReader)reader).ReadUInt16();
		}

		internal static int ReadIntoBuffer(object stream, object buffer, int offset, int count)
		{
			return ((Stream)stream).Read((byte[])buffer, offset, count);
		}

		internal static void HashBuffer(object hashAlgorithm, object buffer, int offset, int count)
		{
			HashBlock(hashAlgorithm, buffer, offset, count);
		}

		internal static long GetStreamPosition(object stream)
		{
			return ((Stream)stream).Position;
		}

		internal static uint ReadUInt32From(object reader)
		{
			return ((BinaryReader)reader).ReadUInt32();
		}

		internal static uint ResolveRvaFromReader(uint rva, int sectionCount, long sectionTable, object reader)
		{
			return CryptoHelper.ResolveRva(rva, sectionCount, sectionTable, reader);
		}

		internal static long MinLong(long first, long second)
		{
			return Math.Min(first, second);
		}

		internal static object FinalizeHash(object hashAlgorithm, object buffer, int offset, int count)
		{
			return ((HashAlgorithm)hashAlgorithm).TransformFinalBlock((byte[])buffer, offset, count);
		}

		internal static object ReadBytesFromReader(object reader, int count)
		{
			return ((BinaryReader)reader).ReadBytes(count);
		}

		internal static object GetHashValue(object hashAlgorithm)
		{
			return ((HashAlgorithm)hashAlgorithm).Hash;
		}

		internal static bool VerifySignature(object rsa, object hash, object oid, object signature)
		{
			return ((RSACryptoServiceProvider)rsa).VerifyHash((byte[])hash, (string)oid, (byte[])signature);
		}

		internal static void CloseBinaryReader(object reader)
		{
			((BinaryReader)reader).Close();
		}

		internal static object GetAssemblyName(object assembly)
		{
			return ((Assembly)assembly).GetName();
		}

		internal static object GetNameProperty(object assemblyName)
		{
			return ((AssemblyName)assemblyName).Name;
		}

		internal static object ConcatStrings(object first, object second)
		{
			return (string)first + (string)second;
		}

		internal static bool AlwaysTrue()
		{
			return null == null;
		}

		internal static object ReturnNull()
		{
			return null;
		}

		internal class BinaryResourceReader
		{
			private object reader;

			public BinaryResourceReader(System.IO.Stream stream)
			{
				reader = new BinaryReader(stream);
			}

			[System.Runtime.CompilerServices.SpecialName]
			internal System.IO.Stream Stream()
			{
				return ((BinaryReader)reader).BaseStream;
			}

			internal byte[] ReadBytes2(int count)
			{
				return ((BinaryReader)reader).ReadBytes(count);
			}

			internal int ReadInto(byte[] buffer, int offset, int count)
			{
				return ((BinaryReader)reader).Read(buffer, offset, count);
			}

			internal int ReadInt322()
			{
				return ((BinaryReader)reader).ReadInt32();
			}

			internal void CloseReader()
			{
				((BinaryReader)reader).Close();
			}
		}

		internal class StringEncryptor
		{
			/// <summary>
			/// Encrypts the UTF-16 bytes of text. The IV is the 16-byte MD5 of salt's UTF-16 bytes,
			/// matching the block size. Example: "abc" is 6 bytes, padded to one 16-byte block,
			/// which becomes 24 Base64 characters.
			/// </summary>
			internal static string EncryptToBase64(object text, object salt)
			{
				var bytesToBeEncrypted = Encoding.Unicode.GetBytes((string)text);
				var passwordBytes = new byte[32];

				byte[] iV = CryptoHelper.HashData(Encoding.Unicode.GetBytes((string)salt));

				var ms = new MemoryStream();

				var alg = CryptoHelper.CreateSymmetricAlgorithm();

				alg.Key = passwordBytes;
				alg.IV = iV;

				var cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
				cs.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
				// Closing the CryptoStream writes the final padded block, so ms is read only after
				// this.
				cs.Close();

				var encryptedBytes = ms.ToArray();

				return (Convert.ToBase64String(encryptedBytes));
			}
		}
	}
}
