-- Database version 2402 (same data release 2024.1) that the replacement update server offers on
-- top of vehicles.sql: a new vehicle (Toyota Yaris, rec_id 3002) and a revised rescue sheet for
-- the Volkswagen ID.3 (vehicle file 100003, version 2). Applied after vehicles.sql by
--   dotnet run --project stubs/DataGen -- serverdata stubs/Servers/data

INSERT INTO version_history (id, label) VALUES (2, '2402');
UPDATE graphics SET upd_version = '2', upd_package = '2402' WHERE vehicle_file_nr = '100003';
INSERT INTO graphics (id, vehicle_file_nr, components, upd_version, upd_package, release) VALUES
    (7, '300002', 'AB,HV,BT,FT', '1', '2402', '2024.1');
INSERT INTO vehicles (id, graphic_id, region_id, make_id, model_id, model_info_id, extra_model_info_id,
    body_style_id, body_style_info_id, month_start_id, year_start_id, month_end_id, year_end_id, rec_id,
    vehicle_type, roof_info_type_id, display_make_id, fuel_type_id) VALUES
    (7, 7, 2, 3, 6, 6, 7, 7, 7, 7, 4, 12, 8, 3002, 1, 1, 0, 4);
INSERT INTO qr_codes (id, rec_id, qr_code) VALUES (4, 3002, 'TOY_YARIS_XP21');
