// `Logger` in Kernel means the Kernel log (Kernel.Helpers.Logger); files that also import
// GrpcProto.Protos would otherwise see the gRPC service class of the same name.
global using Logger = Kernel.Helpers.Logger;
