// Stand-in for the game server: what the client's own code tells about its messages, read once from
// the game assembly. A request's message type is the T of the SocketMgr.SendProto<T> call that
// sends it with its id as a constant, or of the wrapper (a method taking the id, such as
// ScreenRequests.SendEmpty) that such a call goes through; a response's type is the one
// NetKit.ProtoConfig registers for it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using common;
using proto_structs;

namespace GameServer
{
    public static class ClientCode
    {
        private const BindingFlags DECLARED = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance
            | BindingFlags.Static | BindingFlags.DeclaredOnly;

        private static Dictionary<RequestId, Type> sRequestTypes;
        private static Dictionary<ResponseId, Type> sResponseTypes;

        /// <summary>
        /// The message type each request is sent as; a request sent only with an id known at run
        /// time (from Lua, or chosen by a condition) has none.
        /// </summary>
        public static Dictionary<RequestId, Type> RequestTypes
        {
            get
            {
                lock (typeof(ClientCode))
                {
                    return sRequestTypes = sRequestTypes ?? ReadRequestTypes();
                }
            }
        }

        /// <summary>
        /// The message type of each response id, from NetKit.ProtoConfig.
        /// </summary>
        public static Dictionary<ResponseId, Type> ResponseTypes
        {
            get
            {
                lock (typeof(ClientCode))
                {
                    return sResponseTypes = sResponseTypes ?? (Dictionary<ResponseId, Type>)typeof(RpRC).Assembly
                        .GetType("NetKit.ProtoConfig").GetMethod("GetAllRegisteredResponseProto").Invoke(null, null);
                }
            }
        }

        /// <summary>
        /// A call in a method body: the method called, and the constant loaded right after the
        /// SocketMgr it is called on (SendProto's first argument) or, for other calls, the first
        /// constant loaded for it.
        /// </summary>
        private struct Call
        {
            public MethodBase callee;
            public int? id;
        }

        private static Dictionary<RequestId, Type> ReadRequestTypes()
        {
            var calls = new List<Call>();
            Assembly game = typeof(RpRC).Assembly;
            Type[] types;
            try
            {
                types = game.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = Array.FindAll(e.Types, type => type != null);
            }
            foreach (Type type in types)
            {
                foreach (MethodBase method in type.GetMethods(DECLARED))
                {
                    ReadCalls(method, calls);
                }
                foreach (MethodBase method in type.GetConstructors(DECLARED))
                {
                    ReadCalls(method, calls);
                }
            }

            // The wrappers: methods that send a request whose id they are given.
            var wrapped = new Dictionary<int, Type>();
            var found = new Dictionary<RequestId, Type>();
            foreach (Call call in calls)
            {
                Type sent = SentType(call.callee);
                if (sent != null && call.id != null)
                {
                    found[(RequestId)call.id.Value] = sent;
                }
            }
            foreach (Type type in types)
            {
                foreach (MethodInfo method in type.GetMethods(DECLARED))
                {
                    var parameters = method.GetParameters();
                    if (method.Name != "SendProto" && Array.Exists(parameters, p => p.ParameterType == typeof(RequestId)))
                    {
                        var inner = new List<Call>();
                        ReadCalls(method, inner);
                        Call send = inner.Find(call => SentType(call.callee) != null && call.id == null);
                        if (send.callee != null)
                        {
                            wrapped[method.MetadataToken] = SentType(send.callee);
                        }
                    }
                }
            }
            foreach (Call call in calls)
            {
                Type sent;
                if (call.id != null && call.callee.Module == game.ManifestModule && wrapped.TryGetValue(call.callee.MetadataToken, out sent))
                {
                    found[(RequestId)call.id.Value] = sent;
                }
            }
            return found;
        }

        /// <summary>
        /// The message type a SocketMgr.SendProto&lt;T&gt; call sends, else null.
        /// </summary>
        private static Type SentType(MethodBase callee)
        {
            return callee.Name == "SendProto" && callee.DeclaringType.Name == "SocketMgr" && callee.IsGenericMethod
                ? callee.GetGenericArguments()[0] : null;
        }

        private static Dictionary<short, OpCode> sOpCodes;

        private static void ReadCalls(MethodBase method, List<Call> calls)
        {
            byte[] il;
            try
            {
                MethodBody body = method.GetMethodBody();
                il = body != null ? body.GetILAsByteArray() : null;
            }
            catch (Exception)
            {
                return;
            }
            if (il == null)
            {
                return;
            }
            if (sOpCodes == null)
            {
                sOpCodes = new Dictionary<short, OpCode>();
                foreach (FieldInfo field in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    OpCode code = (OpCode)field.GetValue(null);
                    sOpCodes[code.Value] = code;
                }
            }
            Type[] typeArgs = method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
            Type[] methodArgs = method.IsGenericMethod ? method.GetGenericArguments() : null;
            int? firstConstant = null, socketConstant = null;
            bool afterSocket = false;
            int pos = 0;
            while (pos < il.Length)
            {
                short value = il[pos++];
                if (value == 0xFE)
                {
                    value = (short)(0xFE00 | il[pos++]);
                }
                OpCode op = sOpCodes[value];
                int operand = 0;
                switch (op.OperandType)
                {
                    case OperandType.InlineNone:
                        break;
                    case OperandType.ShortInlineBrTarget:
                    case OperandType.ShortInlineI:
                    case OperandType.ShortInlineVar:
                        operand = (sbyte)il[pos];
                        pos += 1;
                        break;
                    case OperandType.InlineVar:
                        pos += 2;
                        break;
                    case OperandType.InlineI8:
                    case OperandType.InlineR:
                        pos += 8;
                        break;
                    case OperandType.InlineSwitch:
                        pos += 4 + 4 * BitConverter.ToInt32(il, pos);
                        break;
                    default:
                        operand = BitConverter.ToInt32(il, pos);
                        pos += 4;
                        break;
                }

                int? constant = null;
                if (op.Value >= OpCodes.Ldc_I4_0.Value && op.Value <= OpCodes.Ldc_I4_8.Value)
                {
                    constant = op.Value - OpCodes.Ldc_I4_0.Value;
                }
                else if (op == OpCodes.Ldc_I4_S || op == OpCodes.Ldc_I4)
                {
                    constant = operand;
                }
                if (afterSocket)
                {
                    socketConstant = constant;
                    afterSocket = false;
                }
                firstConstant = firstConstant ?? constant;

                if (op == OpCodes.Ldfld || op == OpCodes.Ldsfld)
                {
                    try
                    {
                        afterSocket = method.Module.ResolveField(operand, typeArgs, methodArgs).FieldType.Name == "SocketMgr";
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (op == OpCodes.Call || op == OpCodes.Callvirt)
                {
                    MethodBase callee;
                    try
                    {
                        callee = method.Module.ResolveMethod(operand, typeArgs, methodArgs);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    calls.Add(new Call { callee = callee, id = callee.DeclaringType.Name == "SocketMgr" ? socketConstant : firstConstant });
                    firstConstant = null;
                    MethodInfo info = callee as MethodInfo;
                    afterSocket = info != null && info.ReturnType.Name == "SocketMgr";
                }
            }
        }
    }
}
